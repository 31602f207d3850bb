using Components.Audio;
using Components.HyperlinkOpeners;
using Components.RealNameVerify;
using Components.UniShare;
using UniRx;
using Unity;

namespace Components
{
    public static partial class App
    {
        /// <summary>
        /// Creates what the topic apps and the scripted core use later: the data center's services and
        /// its updater (before anything reads them), the local event system (on the prop system the
        /// data center opened), the hyperlink openers, the
        /// share client, the realname check and the audio mixer, and wires the audio settings to
        /// the archive. The stored settings are applied last, through the same handlers.
        /// </summary>
        private static void CreateSubmodules()
        {
            database.Init();
            dataUpdater.Init(database, Topics);
            LocalEventSystem.LocalEventContext.Init();
            memoryManager.Init();
            GameHyperlinkOpener = new GameHyperlinkOpener(GameLoader, viewModelPubsub, Topics, dataUpdater);
            GameHyperlinkOpener.AddTo(_disposables);
            uniShare = new UniShareClient();
            _realNameVerifyApp = new RealNameVerifyApp(DIContainer.Resolve<IValidator>(), database.gameConfig.App.AppDeliveryConfig);
            _globalAudioMixer = new AudioMixerController(AudioMixerConfig.RootMixer);

            openerHub.RegisterOpener(GameHyperlinkOpener);
            openerHub.RegisterOpener(_realNameVerifyApp);
            openerHub.RegisterOpener(new AudioHyperlinkOpener(audioPlayer, audioDatabase));
            openerHub.RegisterOpener(new AuthenticationHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new AvatarAnimHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new ClipboardHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new CombineHyperlinkOpener());
            openerHub.RegisterOpener(new EmotionAtmosphereHyperlinkOpener(viewModelPubsub, Topics));
            openerHub.RegisterOpener(new GameSkillHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new GuideHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new H5MiniGame.H5MiniGameHyperlinkOpener());
            openerHub.RegisterOpener(new MusicBoxHyperlinkOpener());
            openerHub.RegisterOpener(new RealTimeCommunicationHyperlinkOpener(Topics));
            openerHub.RegisterOpener(new SeedSelectorHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new SubmitHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new TaskListHyperlinkOpener());
            openerHub.RegisterOpener(new TextHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new TransportationHyperlinkOpener(viewModelPubsub));
            openerHub.RegisterOpener(new TrashTalkHyperlinkOpener());
            openerHub.RegisterOpener(new UrlLinkOpener());

            if (audioDatabase != null) audioDatabase.Selector = SelectAudioItem;
            audioPlayer.onSetAudioSourceOn += OnAudioMuteConfigChanged;
            audioPlayer.onSetAudioSourceVolume += OnAudioVolumeConfigChanged;
            audioPlayer.SetAudioGroupVolume(AudioGroupType.Sound, gameArchive.soundVolume);
            audioPlayer.SetAudioGroupVolume(AudioGroupType.BGM, gameArchive.musicVolume);
            audioPlayer.SetAudioGroupVolume(AudioGroupType.Rtc, gameArchive.rtcVolume);
            audioPlayer.SetAudioGroupOn(AudioGroupType.Sound, gameArchive.isSoundOpened);
            audioPlayer.SetAudioGroupOn(AudioGroupType.BGM, gameArchive.isMusicOpened);
            audioPlayer.SetAudioGroupOn(AudioGroupType.Rtc, gameArchive.isRtcOpened);
        }
    }
}
