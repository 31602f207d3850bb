/*
 * Holds serialized references to one carousel game logo: its flag views, prop mesh, animator, and
 * the objects and effects for selection state. Other code drives these parts; the class has no
 * behaviour.
 */
using Components.UI;
using UnityEngine;
using Components.Prop;
namespace Components.ServerEvent
{
	public class GameLogoItemView : MonoBehaviour
	{
		public PropAndRewardObjectConfig config;

		public FlagView vGame;

		public Transform propRoot;

		public MeshRenderer propMesh;
		public Animator animator;
		public GameObject canSelected;
		public CanvasGroup canNotSelected;
		public GameObject goSelected;
		public GameObject canSelectedFlag;
		public GameObject goAsTopEffect;
		public GameObject goActiveEffect;

		public FlagView vOnGoCnt;
		public GameObject[] OnGo;
	}

}
