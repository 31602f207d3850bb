/*
 * Per-seat NCGZ score state shared by the room character and the view. int.MinValue, and
 * WinGrade.Invalid for grade, act as a "not provided" sentinel. A partial update is built by
 * copying Empty and setting only the received fields, then merged with AssignChangesOnly. The
 * merge also records how far dunCount and gotScore moved in changes, which the character's getter
 * hands out once and then clears.
 */
using UnityEngine;
using System;
using GameBase;
using ChinesePokerAI;

namespace NCGZ
{
    [Serializable]
    public struct PlayerGameData
    {
        #region 持续更新的值

        /// <summary>手牌张数, 客户端通过剩余手牌得到</summary>
        public int handCardCount;
        /// <summary>剩余墩的数</summary>
        public int dunCount;

        /// <summary>剩余王的数量</summary>
        public int jokerCount;

        /// <summary>
        /// WinGrade.Invalid means no grade. The merge never overwrites a grade with Invalid, and
        /// the controller shows a flag only for other values.
        /// </summary>
        public WinGrade grade;

        #endregion

        #region 结算时才会设置的值

        /// <summary>底分</summary>
        public int baseScore;

        #region 结算详情值

        /// <summary>
        /// gotScore is also tracked in changes on each merge. The controller uses a positive
        /// totalScore to mark a winner and compares totalScore with the big-win threshold.
        /// </summary>
        public int gotScore;
        public int givenScore;
        public int dunScore;
        public int jokerScore;
        public int gradeScore;
        public int totalScore;

        #endregion

        #endregion

        /// <summary>
        /// Copies every field, including changes.
        /// </summary>
        public PlayerGameData(PlayerGameData src)
        {
            this.handCardCount = src.handCardCount;
            this.dunCount = src.dunCount;
            this.jokerCount = src.jokerCount;
            this.grade = src.grade;
            this.baseScore = src.baseScore;
            this.gotScore = src.gotScore;
            this.givenScore = src.givenScore;
            this.dunScore = src.dunScore;
            this.jokerScore = src.jokerScore;
            this.gradeScore = src.gradeScore;
            this.totalScore = src.totalScore;
            this.changes = src.changes;
        }

        /// <summary>
        /// Clears changes first, so afterwards they describe only this delta. Example: dunCount 3
        /// with a delta dunCount of 1 gives changes.dunCount -2, and a delta gotScore of 35 over 20
        /// gives changes.gotScore 15. A zeroed delta would overwrite every int field with 0, so
        /// deltas start from Empty.
        /// </summary>
        public void AssignChangesOnly (PlayerGameData delta)
        {
            this.ClearChanges();
            
            if (delta.handCardCount != int.MinValue)
            {
                this.handCardCount = delta.handCardCount;
            }
            if (delta.dunCount != int.MinValue)
            {
                this.changes.dunCount = delta.dunCount - this.dunCount;
                this.dunCount = delta.dunCount;
            }
            if (delta.jokerCount != int.MinValue)
            {
                this.jokerCount = delta.jokerCount;
            }
            if (delta.grade != WinGrade.Invalid)
            {
                this.grade = delta.grade;
            }
            if (delta.baseScore != int.MinValue)
            {
                this.baseScore = delta.baseScore;
            }
            if (delta.gotScore != int.MinValue)
            {
                this.changes.gotScore = delta.gotScore - this.gotScore;
                this.gotScore = delta.gotScore;
            }
            if (delta.givenScore != int.MinValue)
            {
                this.givenScore = delta.givenScore;
            }
            if (delta.dunScore != int.MinValue)
            {
                this.dunScore = delta.dunScore;
            }
            if (delta.jokerScore != int.MinValue)
            {
                this.jokerScore = delta.jokerScore;
            }
            if (delta.gradeScore != int.MinValue)
            {
                this.gradeScore = delta.gradeScore;
            }
            if (delta.totalScore != int.MinValue)
            {
                this.totalScore = delta.totalScore;
            }
        }

        /// <summary>
        /// The sentinel template. IsEmpty and the merge both depend on these exact values.
        /// </summary>
        public static readonly PlayerGameData Empty = new PlayerGameData {
            handCardCount = int.MinValue,
            dunCount = int.MinValue,
            jokerCount = int.MinValue,
            grade = WinGrade.Invalid,
            baseScore = int.MinValue,
            gotScore = int.MinValue,
            givenScore = int.MinValue,
            dunScore = int.MinValue,
            jokerScore = int.MinValue,
            gradeScore = int.MinValue,
            totalScore = int.MinValue,
            changes = Changes.Empty,
        };

        /// <summary>
        /// Uses ==, which compares only the value fields, so a value with leftover changes still
        /// counts as empty.
        /// </summary>
        public bool IsEmpty 
        {
            get
            {
                return this == Empty;
            }
        }

        [Serializable]
        public struct Changes
        {
            public int gotScore;
            public int dunCount;

            public static Changes Empty = new Changes
            {
                gotScore = 0,
                dunCount = 0,
            };
        }

        /// <summary>与上次更新相比的变化值, 用于分数变化动画</summary>
        public Changes changes;

        public void ClearChanges()
        {
            changes = Changes.Empty;
        }

        /// <summary>
        /// Compares all eleven value fields and leaves changes out, so snapshots that differ only
        /// in their change values are equal.
        /// </summary>
        public override bool Equals (object obj)
        {
            if (obj == null) return false;
            if (!(obj is PlayerGameData)) return false;
            PlayerGameData dstObj = (PlayerGameData)obj;
            return handCardCount == dstObj.handCardCount
                && dunCount == dstObj.dunCount
                && jokerCount == dstObj.jokerCount
                && grade == dstObj.grade
                && baseScore == dstObj.baseScore
                && gotScore == dstObj.gotScore
                && givenScore == dstObj.givenScore
                && dunScore == dstObj.dunScore
                && jokerScore == dstObj.jokerScore
                && gradeScore == dstObj.gradeScore
                && totalScore == dstObj.totalScore;
        }

        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }

        /// <summary>
        /// Delegates the field comparison to Equals.
        /// </summary>
        public static bool operator == (PlayerGameData a, PlayerGameData b)
        {
            if ((object)a == null)
            {
                return (object)b == null;
            }

            return a.Equals (b);
        }

        public static bool operator != (PlayerGameData a, PlayerGameData b)
        {
            return !(a == b);
        }
    }
}
