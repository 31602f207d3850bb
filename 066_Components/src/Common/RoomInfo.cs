/*
 * Shows a room info string in a flag view tied to one screen position. A model that is null,
 * marked for reset or meant for another position clears the view instead.
 */
using Components;
using Components.UI;
using UnityEngine;

namespace Common
{
public class RoomInfoViewModel
{
    public bool isReset;
    public RoomInfoPosition position;
    public string roomInfo;

    public RoomInfoViewModel()
    {
    }

    /// <summary>
    /// position defaults to UNKNOWN, which only matches views configured with that same position.
    /// </summary>
    public RoomInfoViewModel(string roomInfo , RoomInfoPosition position = RoomInfoPosition.UNKNOWN)
    {
        this.roomInfo = roomInfo;
        this.position = position;

    }
}

public class RoomInfo : ModelingViewInTime<RoomInfoViewModel>
{
    [SerializeField]
    private FlagView ServerInfo;

    [SerializeField]
    private RoomInfoPosition position;

    private RoomInfoViewModel _model;
    
    public void ClearInfo()
    {
        ServerInfo.Show(false, -1f);
    }

    protected override void UpdateModel(RoomInfoViewModel model, ref float timeTaken)
    {
        if(model == null || model.isReset || model.position != position)
        {
            ClearInfo();
            return;
        }

        if(ServerInfo != null)
        {
            ServerInfo.Show(model.roomInfo);
        }
    }
}
}
