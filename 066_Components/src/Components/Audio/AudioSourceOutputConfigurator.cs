/*
 * Routes the AudioSource on the same object to the AudioMixer group named by outputGroup. This
 * runs in Awake when autoConfig is set, or whenever Run is called. Exceptions from the lookup are
 * logged instead of propagating.
 */
using Components;
using Cysharp.Threading.Tasks;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
using Components.Audio;
using UnityEngine.Audio;

namespace Components.Audio
{
	[RequireComponent(typeof(AudioSource))]
	public class AudioSourceOutputConfigurator : MonoBehaviour
	{
		[SerializeField]
		bool autoConfig = true;

		[SerializeField, HideInInspector]
		string outputGroup;

		void Awake()
		{
			if (autoConfig)
			{
				Run();
			}
		}

		/// <summary>
		/// Public so the routing can still be applied by hand when autoConfig is off.
		/// </summary>
		public void Run() {
			var source = this.GetComponent<AudioSource>();
			if (source == null) return; 
			try {
				var group = AudioMixerConfig.FindMixerGroup(outputGroup);
				if (group == null)
				{
					DebugWrapper.LogException(new Exception($"#AudioSourceOutputConfigurator# 未找到匹配的组：" + outputGroup));
				}
				source.outputAudioMixerGroup = group;
			}
			catch(Exception exception) {
				DebugWrapper.LogException(new Exception($"#AudioSourceOutputConfigurator# 设置失败：" + this.name , exception));
			}
		}

	}
}
