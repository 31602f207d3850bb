/*
 * Shows the emotional atmosphere for a model by diffing each incoming model against the last one
 * applied and acting only on changed fields. A changed id swaps the instantiated atmosphere
 * prefab, and a changed BGM id starts or stops the looping emotion BGM. The model is stored only
 * after both checks, so the next call diffs against it.
 */
namespace Components.EmotionAtmosphere
{
    using System;
    using System.Threading.Tasks;
    using Addressable;
    using Nornerio.CoreData.Hyperlink.Extends.Types;
    using ResourceDatabase;
    using UnityEngine;

    public class EmotionAtmosphereView : ModelingView<EmotionAtmosphereView.Model>
    {
        [SerializeField]
        private EmotionAtmosphereConfig config;
        
        [Serializable]
        public struct Model
        {
            public EmotionAtmosphereId id;
            public string              emotionBgmId;
        }
        
        private Model?                               _model;
        private GameObject                           _createdGo;
        private AddressableAssetLoader<AudioClip>    _assetLoader;

        
        public override Task UpdateView(Model model)
        {
            if (_model?.id != model.id)
            {
                var item = config.GetItem(model.id);
                if (_createdGo)
                {
                    Destroy(_createdGo);
                }

                if (item?.emotionPrefab)
                {
                    // The previous instance is destroyed first, so at most one prefab instance
                    // lives under this transform; an id with no configured prefab leaves none.
                    _createdGo = Instantiate(item.emotionPrefab, transform);
                }
            }

            // On the first call _model is null, so a first model whose emotionBgmId is also null
            // compares equal and neither plays nor stops anything.
            if (_model?.emotionBgmId != model.emotionBgmId)
            {
                var audioItem = string.IsNullOrEmpty(model.emotionBgmId)
                    ? null
                    : App.audioDatabase.GetAudioItem(
                        AudioDatabase.AudioHyperlinkIdToAudioTag(model.emotionBgmId));
                if (audioItem is not null)
                {
                    if (_assetLoader is null)
                    {
                        // The loader is created lazily once and reused for every later BGM change.
                        _assetLoader = new();
                    }

                    var explainAudioClip = _assetLoader.LoadAsset(audioItem.audioClip);
                    App.audioPlayer.PlayLoop(explainAudioClip, Audio.AudioSourceType.EmotionBGM);
                }
                else
                {
                    App.audioPlayer.Stop(Audio.AudioSourceType.EmotionBGM);
                }
            }
            
            _model = model;
            return Task.CompletedTask;
        }
    }
}
