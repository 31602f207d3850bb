/*
 * Binds the generic mahjong player info manager to the CSMJ player info panel.
 */
using Mahjong;
using UnityEngine;
using UnityEngine.Serialization;
using Components;
using Components.Attributes;

namespace CSMJ.Room
{
    [AllowNone]
    public class CSMJPlayerInfoManager : MahjongPlayerInfoMgrGeneric<CSMJPlayerInfo> 
	{
	}
}
