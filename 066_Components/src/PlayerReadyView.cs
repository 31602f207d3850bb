/*
 * Shows per-seat ready markers through ModelingView's UpdateView. A Clear model hides every
 * marker. Otherwise the marker at the SeatType index follows Ready, and when the seat is ready and
 * gestures exist, one random gesture and its key go to OnReady. The work is synchronous.
 */
using System;
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink.Extends;
using UnityEngine;

public class PlayerReadyView : Components.ModelingView<PlayerReadyView.Model>
{
    public class Model
    {
        public bool Clear = false;
        public bool Ready = true;
        public int SeatType;
        public Action<int, Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture, string> OnReady;
    }

    [SerializeField] private GameObject[] gos;

    [SerializeField] private AvatarGestureWithKey[] avatarGestures;

    [Serializable]
    public struct AvatarGestureWithKey
    {
        public Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture avatarGesture;
        public string key;
    }

    public override Task UpdateView(Model model)
    {
        if (model.Clear)
        {
            gos.ForEach(go => { go.SetActive(false); });
            return Task.CompletedTask;
        }

        // SeatType is used directly as the array index.
        gos[model.SeatType]?.SetActive(model.Ready);
        if (model.Ready && avatarGestures.SafeLength() > 0)
        {
            // Random.Range with ints excludes the maximum, so any index from 0 to length-1 can be
            // picked.
            var avatarGestureWithKey = avatarGestures[UnityEngine.Random.Range(0, avatarGestures.SafeLength())];
            model.OnReady?.Invoke(model.SeatType, avatarGestureWithKey.avatarGesture, avatarGestureWithKey.key);
        }
        
        return Task.CompletedTask;
    }
}
