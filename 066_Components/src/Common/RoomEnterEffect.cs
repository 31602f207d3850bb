/*
 * Fills in a room entry banner. The name and tag texts are always set. When a main image exists,
 * the RoomConfig matching the room type supplies the sprite and wing visibility, and its Floor
 * picks a color from the bet. An unknown room type leaves the images untouched.
 */
using UnityEngine;
using System;
using Common;
using UnityEngine.UI;
using Components;
using Nornerio.CoreData;

namespace Common
{
/// <summary>
/// 某种游戏的房间进入特效
/// </summary>
public class RoomEnterEffect : MonoBehaviour 
{
	
	/// <summary>
	/// 场次区间颜色配置
	/// </summary>
	[Serializable]
	public class ColorConfig
	{
		/// <summary>
		/// Lower bound of a bet band; Floor picks the band with the largest Limit that is not above
		/// the bet.
		/// </summary>
		public int Limit;
		public Color MainColor;
	}
	
	/// <summary>
	/// 一种房间的配置
	/// </summary>
	[Serializable]
	public class RoomConfig
	{
		/// <summary>
		/// 房间的类型
		/// </summary>
		public RoomType RoomType;
		/// <summary>
		/// 主图标
		/// </summary>
		public Sprite MainSprite;
		/// <summary>
		/// 场次配置
		/// </summary>
		public ColorConfig[] Config;
		/// <summary>
		/// 展示翅膀
		/// </summary>
		public bool ShowWing;
		
		/// <summary>
		/// Starts from the first entry and switches to any later entry whose Limit is at most the
		/// bet and higher than the current pick. For example, limits 0, 100 and 1000 with a bet of
		/// 500 give 100. The first entry is returned even when its own Limit exceeds the bet.
		/// </summary>
		public ColorConfig Floor(int limit)
		{
			if(Config == null || Config.Length == 0)
				return null;
			
			var r = Config [0];
			for(int i = 1;i < Config.Length;++i)
			{
				if(Config[i].Limit <= limit
				   && r.Limit < Config[i].Limit
				   )
				{
					r = Config[i];
				}
			}
			
			return r;
		}
	}
	
	[SerializeField]
	RoomConfig[] Configs;
	[SerializeField]
	Image MainImg;
    [SerializeField]
    Image MainImg2;

    [SerializeField]
	Text RoomNameTxt;
	[SerializeField]
	Text RoomBetTxt;
	[SerializeField]
	Image[] WingImg;
	
	public void Init(RoomType roomType,string roomName,string roomTag,int bet)
	{
		RoomNameTxt.text = roomName;
		// roomTag, not bet, is what the bet text shows; bet only selects the color.
		RoomBetTxt.text = roomTag;
		
		if(MainImg != null)
		{
			var config = getConfig (roomType);
			if(config == null)
				return;

			MainImg.sprite = config.MainSprite;
		    if (MainImg2!=null)
		    {
		        MainImg2.sprite = config.MainSprite;
		    }

			foreach (var img in WingImg) {
				img.gameObject.SetActive (config.ShowWing);
			}
			
			var bet_config = config.Floor (bet);
			if(bet_config != null)
			{
				MainImg.color = bet_config.MainColor;
                if (MainImg2 != null)
                {
                    MainImg2.color = bet_config.MainColor;
                }
                foreach (var img in WingImg) {
					img.color = bet_config.MainColor;
				};
			}
			
		}
	}
	
	/// <summary>
	/// The first config with a matching type wins; null when none matches.
	/// </summary>
	RoomConfig getConfig(RoomType roomType)
	{
		foreach(var c in Configs)
		{
			if(c.RoomType == roomType)
				return c;
		}
		return null;
	}
}
}
