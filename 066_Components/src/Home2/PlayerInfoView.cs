/*
 * Shows a player's name and chip count, and hides the whole panel when the model has no name.
 * Model is a value struct that FromCharacter fills from a character. RefreshModel writes only Name
 * and Chip to the texts and leaves the other fields, and the region, grade, WeiXin and consortia
 * views, untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using Components;
using GameBase;

namespace Home2
{
    public class PlayerInfoView : MonoBehaviour
    {
        [SerializeField] Text txtName;
        [SerializeField] Text txtMoney;
        [SerializeField] Text txtRegion;
        [SerializeField] Text txtGrade;
        [SerializeField] Text txtWeiXin;
        [SerializeField] GameObject goWeiXin;
        [SerializeField] GameObject goConsortia;
        [SerializeField] Text txtConsortiaLevel;
        [SerializeField] Text txtConsortiaName;

        /// <summary>
        /// A null Name means there is no player to show; an empty string still shows the panel.
        /// </summary>
        public void RefreshModel(Model m)
        {
            if (m.Name == null)
            {
                gameObject.SetActive(false);
                return;
            }
            
            gameObject.SetActive(true);
            txtName.text = m.Name;
            txtMoney.text = m.Chip.ToString();
        }

        public struct Model 
        {
            public string Name;
            public long Chip;
            public string Nick;
            public TRegion Region;
            public long Coin;
            public TConsortiaInfo Consortia;
            public TGrade Grade;
            public TSex Sex;
            
            /// <summary>
            /// Reads chr's fields directly, so a null character throws NullReferenceException.
            /// </summary>
            public static Model FromCharacter(TCharacterBase chr)
            {
                return new Model
                {
                    Name = chr.m_Name,
                    Nick = chr.m_Nickname,
                    Chip = chr.m_Chip,
                    Coin = chr.m_Coins,
                    Sex = chr.AvatarSex,
                    Region = chr.m_Region,
                    Consortia = chr.m_Consortia,
                    Grade = chr.m_Grade,
                };
            }
        }

    }
    
}
