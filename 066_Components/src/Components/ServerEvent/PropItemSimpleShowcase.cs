/*
 * Shows the name of the prop or reward behind prop, plus a validity period for rewards.
 */
using UnityEngine;
using Components.Attributes;
using Components.Prop;
using Components.UI;
using Components.Prop.Extension;

namespace Components.ServerEvent
{
public class PropItemSimpleShowcase : MonoBehaviour
{
	public IPropViewItem prop;
	[AllowNone]
	public FlagView Name;
	[AllowNone]
	public FlagView propRewardValidDuration;
	public Transform RewardRoot;
	public void UpdateName()
	{
		// Hidden first so a plain prop never keeps validity text from an earlier reward; other
		// item types leave Name unchanged.
		if (propRewardValidDuration)
		{
			propRewardValidDuration.Show(false);
		}
		if (prop is PropItem propitem)
		{
			Name.Show(propitem.prop.name);
		}
		else if (prop is RewardItem rewarditem)
		{
			Name.Show(rewarditem.reward.GetName());
			if (propRewardValidDuration)
			{
				propRewardValidDuration.Show(true).Show(rewarditem.reward.GetPropRewardValidPeriodDesc());
			}
		}
	}
}
}
