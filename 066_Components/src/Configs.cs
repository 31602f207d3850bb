/*
 * Holds app-wide constants and static switches. readCustomOnlineConfigs loads an ini file,
 * preferring a writable copy and falling back to a Resources text asset; it sets the static debug
 * flags from the Generic section and keeps the file for ReadGenericConfig. syncOnlineGameInfos
 * selects the per-game config that the private-config getters read, so it must run before those
 * getters, which dereference s_gameConfig. Two threshold tables give per-game big-winner values,
 * one per round and one for records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Common;
using Components;
using GameBase;
using UnityEngine.UI;

public class Configs
{
    public const string csSinglePlayerName = "单机用户";

    /**
     * game key
     */
    private const string g_GameKey = "YOUR_GAME_KEY";

    public const string UseGyroRotateCamera = "UseGyroRotateCamera";

    /// <summary>
    /// 游戏是否显示FPS
    /// </summary>
    public static bool g_IsFpsVisbile = false;

    /// <summary>
    /// 游戏是否打印日志信息
    /// </summary>
    public static bool g_IsLogMessage = false;

    /// <summary>
    /// 游戏是否加载测试场景(如将大厅作为起始场景)
    /// </summary>
    public static bool g_IsLoadTestScene = false;

    /// <summary>
    /// 是否启用调式repl
    /// </summary>
    public static bool g_IsOpenRepl = false;

    /// <summary>
    /// 是否清除keychain保存m
    /// </summary>
    public static bool g_IsClearKeyChain = false;


    public static bool g_IsTestCards = false;
    /// <summary>
    /// 是否测试URL更新
    /// </summary>
    public static bool g_TestUrlUpdate = false;

    /// <summary>
    /// 自动对局配置文件
    /// </summary>
    private static Common.GameConfig.ConfigItem s_gameConfig = null;

    /// <summary>
    /// 测试时，自动修改局数的配置文件
    /// </summary>
    private const string csCustomOnlineConfigsFile = "CustomOnlineConfigs.txt";



    /// <summary>
    /// 配置文件中的Generic部分
    /// </summary>
    private const string csGenericSection = "Generic";

    /**
     * 这里面有几个可以修改的配置项
     * 1 FPS是否显示
     * 2 用户是否默认自动对局
     * 3 自动对局的局数
     * 4 密钥是否重新保存
     * 这个文件，会被构建到Resource中，故是只读的，为此，生成一份导出文件，以后都从导出文件开始读初始化
     * 由于格式的原因，没有用配置文件，而是改用 ini.格式为：
     * [Generic]
     * FPS=0/1
     * 
     */

    private static GameBase.IniFile _ini = null;
    /// <summary>
    /// 获取一个游戏的配置
    /// </summary>
    /// <param name="gameSign"></param>
    /// <returns></returns>
    public static Common.GameConfig.ConfigBase GetGameConfig(string gameSign)
    {
        // Looks the config up on the GameConfig singleton by game sign; AppVersion uses it for
        // projects that are not integrated.
        return Common.GameConfig.Instance().GetConfig(gameSign);
    }
    /// <summary>
    /// 获取应用的标准版本(向AppStore提交的那个，伪版本号，真实的版本号是另外的，由中心控制)
    /// </summary>
    public static string AppVersion
    {
        get
        {
            // A project that is not integrated reports its own game's configured version.
            // Integrated ones use the app config version on iOS and Android and Unity's
            // Application.version on other platforms.
            if (FeatureConfig.IsProjectIntegrated == false)
            {
                //标准应用版本没用，用游戏自己自定义的版本冲替它
                return GetGameConfig(FeatureConfig.ProjectGameSign).Version;
            }

            if (FeatureConfig.IsIOS || FeatureConfig.IsAndroid)
            {
                return GameConfig.Instance().App.Version;
            }
            else
            {
                return Application.version;
            }
        }
    }
    /// <summary>
    /// 获取私有配置
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string getPrivateConfig(string name)
    {
        // Forwards the lookup to the config selected by syncOnlineGameInfos.
        return s_gameConfig.getPrivateConfigValue(name);
    }

    /// <summary>
    /// 获取配置(bool)
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool getPrivateConfigBool(string name)
    {

        // Empty, missing or non-boolean values all read as false; bool.TryParse accepts "true" and
        // "false" in any letter case.
        string value = s_gameConfig.getPrivateConfigValue(name);
        if (string.IsNullOrEmpty(value))
        {
            return false;
        }
        bool result = false;
        if (bool.TryParse(value, out result))
        {
            return result;
        }
        return false;
    }
    /// <summary>
    /// 读取通用配置
    /// </summary>
    public static string ReadGenericConfig(string key)
    {
        // Returns null when no ini has been loaded; null is also passed as the read default.
        return _ini?.readValue(csGenericSection, key, null);
    }

    /// <summary>
    /// 读取自定义的在线配置
    /// </summary>
    public static void readCustomOnlineConfigs()
    {
        //首先读写文件，如果读写文件没有的话，再读只读文件
        string fileName = GameBase.EngineImport.UnityImport.getValidFileName(csCustomOnlineConfigsFile);
        IniFile ini = null;
        // The writable copy found through getValidFileName wins whenever it exists, and the
        // bundled asset is read only otherwise.
        if (System.IO.File.Exists(fileName))
        {
            ini = new IniFile(fileName);
            ini.readFile();
        }
        else
        {
            //读取只读文件
            int tmi = csCustomOnlineConfigsFile.LastIndexOf('.');
            // Resources.Load takes a path without its extension, so the name is cut at the last
            // dot: "CustomOnlineConfigs.txt" becomes "CustomOnlineConfigs".
            TextAsset staticIniFile = Resources.Load<TextAsset>(csCustomOnlineConfigsFile.Substring(0, tmi));
            if (staticIniFile != null)
            {
                // An IniFile with an empty path is built only to parse the asset's text.
                ini = new IniFile("");
                ini.parseText(staticIniFile.text);
            }
        }
        // _ini is replaced even with null, so a failed load also clears what ReadGenericConfig
        // sees.
        _ini = ini;
        if (ini != null)
        {
            // Each flag passes its current value as the read default, so a key missing from the
            // file leaves that flag as it was.
            g_IsFpsVisbile = GameBase.SysImport.strToBool(ini.readValue(csGenericSection, "FPS", GameBase.SysImport.boolToStr(g_IsFpsVisbile)));
            g_IsLogMessage = GameBase.SysImport.strToBool(ini.readValue(csGenericSection, "LogMessage", GameBase.SysImport.boolToStr(g_IsLogMessage)));
            g_IsLoadTestScene = GameBase.SysImport.strToBool(ini.readValue(csGenericSection, "LoadTestScene", GameBase.SysImport.boolToStr(g_IsLoadTestScene)));
            g_IsOpenRepl = GameBase.SysImport.strToBool(ini.readValue(csGenericSection, "OpenRepl", GameBase.SysImport.boolToStr(g_IsOpenRepl)));
            g_IsClearKeyChain = GameBase.SysImport.strToBool(ini.readValue(csGenericSection, "ClearKeyChain", GameBase.SysImport.boolToStr(g_IsClearKeyChain)));
            g_IsTestCards = GameBase.SysImport.strToBool(ini.readValue(csGenericSection, "TestCard", GameBase.SysImport.boolToStr(g_IsTestCards)));
            g_TestUrlUpdate = GameBase.SysImport.strToBool(ini.readValue(csGenericSection, "TestUrlUpdate", GameBase.SysImport.boolToStr(g_TestUrlUpdate)));
        }
    }
    /// <summary>
    /// 初始化网游的配置信息
    /// </summary>
    public static void initOnlineGameInfos()
    {
        TOnlineGameInfos.instance().AppID = "YOUR_APP_ID";  //与主工程中的相同
        TOnlineGameInfos.instance().msActivityConnectionTime = 60000; //这里改为60秒超时是防止断线时掉线，重连成功后断线又不能超时的问题
        TOnlineGameInfos.instance().msTimeBankSpan = 10000;//修改时间宽限期为10秒
    }
    /// <summary>
    /// 同步网游信息
    /// </summary>
    /// <param name="gameSign"></param>
    public static void syncOnlineGameInfos(string gameSign)
    {
        // minPlayerCount is only updated when a config exists for the sign, but gameSign is set
        // either way.
        s_gameConfig = Common.GameConfig.Instance().GetGameConfig(gameSign);
        if (s_gameConfig != null)
        {
            TOnlineGameInfos.instance().minPlayerCount = s_gameConfig.RoomPlayerCount;

        }
        TOnlineGameInfos.instance().gameSign = gameSign;
    }



    public static string gameKey
    {
        get { return g_GameKey; }
    }

    /// <summary>
    /// 每一局发送个玩家的大赢家阈值
    /// </summary>
    /// <param name="gameSign"></param>
    /// <returns></returns>
    public static int GetBigWinThreshold(string gameSign)
    {
        // Unknown signs fall back to 10. Stacked case labels share a value, so 3DPHZ and 3DHGW
        // both give 16.
        switch (gameSign)
        {
            case "3DCSMJ": return 14;
            case "3DNCMJ": return 24;
            case "3DPHZ":
            case "3DHGW": return 16;
            case "3DBYZP": return 10;
            case "3DPDK": return 23;
            case "3DPDK15": return 23;
            case "3DDDZ": return 12;
            case "3DSDH":
            case "3DEDH": return 9;
            case "3DSREQW": return 9;
            case "3DEQW": return 6;
            case "3DZZMJ": return 8;
            case "3DHZZZMJ": return 33;
            case "3DNCGZ": return 500;
            default: return 10;
        }
    }
    // 成就系统计算时使用
    private static Dictionary<string, float> s_recordBigWinThreshold = new Dictionary<string, float>()
    {
        { "3DSREQW", 12f },
        { "3DSDH", 12f },
        { "3DEDH", 12f },
        { "3DPHZ", 60f },
        { "3DPDK", 64f },
        { "3DCSMJ", 30f },
        { "3DBYZP", 20f },
        { "3DNCMJ", 40f },
        { "3DHGW", 50f },
        { "3DPDK15", 60f },
        { "3DDDZ", 18f },
        { "3DEQW", 6f },
        { "3DZZMJ", 16f },
    };

    /// <summary>
    /// 获取打完一局游戏数据时候的大赢家阈值（打完单局后的结算数据不足以判断当局输赢）
    /// </summary>
    /// <returns></returns>
    public static float GetRecordBigWinThreshold(string gameSign)
    {
        float threshold;
        // Missing signs default to 10, and 0.1 is subtracted in every case: 3DPDK gives 64 - 0.1 =
        // 63.9, and an unknown sign gives 9.9.
        if (!s_recordBigWinThreshold.TryGetValue(gameSign, out threshold))
        {
            threshold = 10.0f;
        }
        threshold = threshold - 0.1f;
        return threshold;
    }
}
