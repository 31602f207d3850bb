/*
 * Gives each hyperlink audio entry a fixed integer and, through CommField, a string key under
 * hyperlink.audio/, so every member carries both a number and a key. The numbers run from 0 to 117
 * without gaps in declaration order, and no two members share a key. Key suffixes mostly follow
 * the member name in lowercase with hyphens, as WearGlasses gives wear-glasses, but digits vary:
 * BackgroundMusic1 gives background-music1 while JazzShortPositiveVictory1 gives
 * jazz-short-positive-victory-1. Each key is a separate literal, so renaming a member leaves its
 * key as it was.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.Audio
{
    public enum HyperlinkAudio
    {
        /// <summary>
        /// Null is the zero value, so default(HyperlinkAudio), an unset field or a cast of 0 all
        /// read as Null; it is the only member here with UnknownField, and unlike
        /// StoredGameAction.None it also has a key.
        /// </summary>
        [UnknownField]
        [CommField("hyperlink.audio/null")]
        Null = 0,
        /// <summary>
        /// Members 1 to 8 use keys with no group prefix such as background- or sound-, so the key
        /// alone does not place them in a group.
        /// </summary>
        [CommField("hyperlink.audio/bad-luck-in-hand")]
        BadLuckInHand = 1, // 真背
        [CommField("hyperlink.audio/dont-hurry-up")]
        DontHurryUp = 2, // 别急
        [CommField("hyperlink.audio/get-everything-you-want")]
        GetEverythingYouWant = 3,
        [CommField("hyperlink.audio/hello-friend")]
        HelloFriend = 4, // 你好朋友
        [CommField("hyperlink.audio/make-friend")]
        MakeFriend = 5, // 交朋友
        [CommField("hyperlink.audio/play-with-loneliness")]
        PlayWithLoneliness = 6, // 玩寂寞
        [CommField("hyperlink.audio/victory-laugh")]
        VictoryLaugh = 7, // 胜利笑声
        [CommField("hyperlink.audio/wear-glasses")]
        WearGlasses = 8,
        /// <summary>
        /// Win and lose clips are not paired by a fixed offset: here and at 14/15 the lose member
        /// comes first, while at 11/12 the victory member precedes the fail one, so win cannot be
        /// taken as lose plus one throughout.
        /// </summary>
        [CommField("hyperlink.audio/effect-sound-lose-orchestra")]
        EffectSoundLoseOrchestra = 9,
        [CommField("hyperlink.audio/effect-sound-win-orchestra")]
        EffectSoundWinOrchestra = 10,
        [CommField("hyperlink.audio/jazz-short-positive-victory-1")]
        JazzShortPositiveVictory1 = 11, // 爵士乐短正面胜利
        [CommField("hyperlink.audio/jazz-short-negative-fail-1")]
        JazzShortNegativeFail1 = 12, // 爵士乐短负面失败
        /// <summary>
        /// Classicwaves sits alone between the win/lose clips, and its key runs the two words
        /// together with no hyphen.
        /// </summary>
        [CommField("hyperlink.audio/classicwaves")]
        Classicwaves = 13,
        [CommField("hyperlink.audio/sound-effect-lose")]
        SoundEffectLose = 14, // 悲伤
        [CommField("hyperlink.audio/sound-effect-win")]
        SoundEffectWin = 15, // 欢乐
        /// <summary>
        /// MusicNationalDay and MusicAntique are the only keys under music-; the background- keys
        /// that follow use a different prefix.
        /// </summary>
        [CommField("hyperlink.audio/music-national-day")]
        MusicNationalDay = 16, // 国庆
        [CommField("hyperlink.audio/music-antique")]
        MusicAntique = 17, // 复古
        /// <summary>
        /// Background keys occupy 18 to 37 and again 42 to 44, with the sound- members 38 to 41
        /// between them, so a range test of 18 to 37 misses the last three background entries.
        /// </summary>
        [CommField("hyperlink.audio/background-tea")]
        BackgroundTea = 18,
        /// <summary>
        /// The numbered tracks follow BackgroundMusicN = 18 + N, so BackgroundMusic1 is 19 and
        /// BackgroundMusic6 is 24.
        /// </summary>
        [CommField("hyperlink.audio/background-music1")]
        BackgroundMusic1 = 19,
        [CommField("hyperlink.audio/background-music2")]
        BackgroundMusic2 = 20,
        [CommField("hyperlink.audio/background-music3")]
        BackgroundMusic3 = 21,
        [CommField("hyperlink.audio/background-music4")]
        BackgroundMusic4 = 22,
        [CommField("hyperlink.audio/background-music5")]
        BackgroundMusic5 = 23,
        [CommField("hyperlink.audio/background-music6")]
        BackgroundMusic6 = 24,
        [CommField("hyperlink.audio/background-watertown")]
        BackgroundWatertown = 25, // 水乡
        [CommField("hyperlink.audio/background-seaside")]
        BackgroundSeaside = 26, // 海边
        [CommField("hyperlink.audio/background-japanese")]
        BackgroundJapanese = 27, // 日系
        [CommField("hyperlink.audio/background-blues")]
        BackgroundBlues = 28, // 布鲁斯
        [CommField("hyperlink.audio/background-coffee")]
        BackgroundCoffee = 29, // 咖啡
        [CommField("hyperlink.audio/background-electronic")]
        BackgroundElectronic = 30, // 电子
        [CommField("hyperlink.audio/background-comfort-music")]
        BackgroundComfortMusic = 31, // 舒缓音乐
        [CommField("hyperlink.audio/background-guitar")]
        BackgroundGuitar = 32, // 吉他
        [CommField("hyperlink.audio/background-classical")]
        BackgroundClassical = 33, // 古典
        [CommField("hyperlink.audio/background-pop-park")]
        BackgroundPopPark = 34, // 流行公园
        [CommField("hyperlink.audio/background-european-jazz")]
        BackgroundEuropeanJazz = 35, // 欧式爵士
        [CommField("hyperlink.audio/background-spring-festiva")]
        BackgroundSpringFestiva = 36,
        [CommField("hyperlink.audio/background-mountain-and-sea")]
        BackgroundMountainAndSea = 37,
        /// <summary>
        /// Members 38 to 41 carry keys under sound-, the same prefix as SoundEffectLose and
        /// SoundEffectWin at 14 and 15, so the sound- keys are also split into two runs.
        /// </summary>
        [CommField("hyperlink.audio/sound-scorebutton")]
        SoundScorebutton = 38, // 按钮音
        [CommField("hyperlink.audio/sound-effect-chipenggang")]
        SoundEffectChipenggang = 39,
        [CommField("hyperlink.audio/sound-magic-move")]
        SoundMagicMove = 40,
        [CommField("hyperlink.audio/sound-open-door")]
        SoundOpenDoor = 41,

        /// <summary>
        /// The background run resumes here at 42 to 44, after the sound- block, with each key again
        /// the lowercased member name after background-.
        /// </summary>
        [CommField("hyperlink.audio/background-hunanpolls")]
        BackgroundHunanpolls = 42,
        [CommField("hyperlink.audio/background-jiangxirevelutionarysong")]
        BackgroundJiangxirevelutionarysong = 43,
        [CommField("hyperlink.audio/background-jingyunxiqu")]
        BackgroundJingyunxiqu = 44,

        /// <summary>
        /// AllAnnouncement and AllTrash begin an all- prefix that no other member uses.
        /// </summary>
        [CommField("hyperlink.audio/all-announcement")]
        AllAnnouncement = 45,
        [CommField("hyperlink.audio/all-trash")]
        AllTrash = 46,
        /// <summary>
        /// From 47 to 114 every key suffix is the whole member name lowercased with no hyphens; a
        /// new entry would take 118, the next free number, rather than a slot inside this run.
        /// </summary>
        [CommField("hyperlink.audio/addyjdzbkl")]
        Addyjdzbkl = 47,
        [CommField("hyperlink.audio/bfhlrzd")]
        Bfhlrzd = 48,
        [CommField("hyperlink.audio/bzjaxjcblrdf")]
        Bzjaxjcblrdf = 49,
        [CommField("hyperlink.audio/bdlhtj")]
        Bdlhtj = 50,
        [CommField("hyperlink.audio/byxzo")]
        Byxzo = 51,
        [CommField("hyperlink.audio/bzdzmd")]
        Bzdzmd = 52,
        [CommField("hyperlink.audio/dqzdjdmjnhsm")]
        Dqzdjdmjnhsm = 53,
        [CommField("hyperlink.audio/dzzml")]
        Dzzml = 54,
        [CommField("hyperlink.audio/dytllkdcpb")]
        Dytllkdcpb = 55,
        [CommField("hyperlink.audio/bybdcbmt")]
        Bybdcbmt = 56,
        [CommField("hyperlink.audio/dxldwh")]
        Dxldwh = 57,
        [CommField("hyperlink.audio/eydsqxlkyxnmxd")]
        Eydsqxlkyxnmxd = 58,
        [CommField("hyperlink.audio/gsmnlhdpwbtdmmpl")]
        Gsmnlhdpwbtdmmpl = 59,
        [CommField("hyperlink.audio/hdhzazxhgdh")]
        Hdhzazxhgdh = 60,
        [CommField("hyperlink.audio/jgpyb")]
        Jgpyb = 61,
        [CommField("hyperlink.audio/jdzzml")]
        Jdzzml = 62,
        [CommField("hyperlink.audio/kbqjdgyj")]
        Kbqjdgyj = 63,
        [CommField("hyperlink.audio/knjthnfl")]
        Knjthnfl = 64,
        [CommField("hyperlink.audio/kdatdll")]
        Kdatdll = 65,
        [CommField("hyperlink.audio/kdcbmj")]
        Kdcbmj = 66,
        [CommField("hyperlink.audio/kdcpdhjl")]
        Kdcpdhjl = 67,
        [CommField("hyperlink.audio/mjsdz")]
        Mjsdz = 68,
        [CommField("hyperlink.audio/mbcl")]
        Mbcl = 69,
        [CommField("hyperlink.audio/mjmjwyc")]
        Mjmjwyc = 70,
        [CommField("hyperlink.audio/nyzmcpd")]
        Nyzmcpd = 71,
        [CommField("hyperlink.audio/nbhspsbs")]
        Nbhspsbs = 72,
        [CommField("hyperlink.audio/ndpjszh")]
        Ndpjszh = 73,
        [CommField("hyperlink.audio/nhxcwa")]
        Nhxcwa = 74,
        [CommField("hyperlink.audio/nsqzmzmhxypyqp")]
        Nsqzmzmhxypyqp = 75,
        [CommField("hyperlink.audio/nysmnjdm")]
        Nysmnjdm = 76,
        [CommField("hyperlink.audio/nyqbca")]
        Nyqbca = 77,
        [CommField("hyperlink.audio/nznmsma")]
        Nznmsma = 78,
        [CommField("hyperlink.audio/pphrpzrh")]
        Pphrpzrh = 79,
        [CommField("hyperlink.audio/pqcsydl")]
        Pqcsydl = 80,
        [CommField("hyperlink.audio/phphdy")]
        Phphdy = 81,
        [CommField("hyperlink.audio/rtys")]
        Rtys = 82,
        [CommField("hyperlink.audio/sfxgnsd")]
        Sfxgnsd = 83,
        [CommField("hyperlink.audio/sfsspbc")]
        Sfsspbc = 84,
        [CommField("hyperlink.audio/thdhhdhwswbh")]
        Thdhhdhwswbh = 85,
        [CommField("hyperlink.audio/tdbzptll")]
        Tdbzptll = 86,
        [CommField("hyperlink.audio/wcnbc")]
        Wcnbc = 87,
        [CommField("hyperlink.audio/wddbspddsjm")]
        Wddbspddsjm = 88,
        [CommField("hyperlink.audio/whlxbxzh")]
        Whlxbxzh = 89,
        [CommField("hyperlink.audio/wjbnyhpa")]
        Wjbnyhpa = 90,
        [CommField("hyperlink.audio/wmlsjp")]
        Wmlsjp = 91,
        [CommField("hyperlink.audio/wmzztljh")]
        Wmzztljh = 92,
        [CommField("hyperlink.audio/wyhplnmdzqb")]
        Wyhplnmdzqb = 93,
        [CommField("hyperlink.audio/wyzsdndl")]
        Wyzsdndl = 94,
        [CommField("hyperlink.audio/wzlsfssxbydn")]
        Wzlsfssxbydn = 95,
        [CommField("hyperlink.audio/whshjpyhgxjddj")]
        Whshjpyhgxjddj = 96,
        [CommField("hyperlink.audio/xbffnn")]
        Xbffnn = 97,
        [CommField("hyperlink.audio/xzlxzrnybyqmryzyx")]
        Xzlxzrnybyqmryzyx = 98,
        [CommField("hyperlink.audio/xfxfdsb")]
        Xfxfdsb = 99,
        [CommField("hyperlink.audio/yhdpddmjl")]
        Yhdpddmjl = 100,
        [CommField("hyperlink.audio/ysmlsm")]
        Ysmlsm = 101,
        [CommField("hyperlink.audio/yzjzm")]
        Yzjzm = 102,
        [CommField("hyperlink.audio/ydxldyh")]
        Ydxldyh = 103,
        [CommField("hyperlink.audio/ymmpkhl")]
        Ymmpkhl = 104,
        [CommField("hyperlink.audio/zmmbdhpsbsmxs")]
        Zmmbdhpsbsmxs = 105,
        [CommField("hyperlink.audio/zdnfql")]
        Zdnfql = 106,
        [CommField("hyperlink.audio/zmhldpnbdzya")]
        Zmhldpnbdzya = 107,
        [CommField("hyperlink.audio/zpgdzsc")]
        Zpgdzsc = 108,
        [CommField("hyperlink.audio/zssmsjzjscs")]
        Zssmsjzjscs = 109,
        [CommField("hyperlink.audio/zssmsombdp")]
        Zssmsombdp = 110,
        [CommField("hyperlink.audio/zyspytll")]
        Zyspytll = 111,
        [CommField("hyperlink.audio/wwwtyxsl")]
        Wwwtyxsl = 112,
        [CommField("hyperlink.audio/thkybndtm")]
        Thkybndtm = 113,
        [CommField("hyperlink.audio/lbdsgl")]
        Lbdsgl = 114,
        /// <summary>
        /// Not one clip: the seed stands for the region's array of trash-talk voices.
        /// </summary>
        [CommField("hyperlink.audio/audio-array")]
        AudioArray = 115,
        [CommField("hyperlink.audio/custom-chip")]
        CustomChip = 116,
        /// <summary>
        /// Wx_Room_VoiceChat holds the highest number, 117, and the underscores in its member name
        /// become hyphens in its key, wx-room-voice-chat.
        /// </summary>
        [CommField("hyperlink.audio/wx-room-voice-chat")]
        Wx_Room_VoiceChat = 117,
    }
}
