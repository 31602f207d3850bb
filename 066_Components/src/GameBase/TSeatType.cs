/*
 * Serializable, Inspector-visible wrapper around an integer seat index, with constants for seats 0
 * to 3 and stInvalid. Implicit conversions let it be used as an int and be built from one. Each
 * conversion from an int creates a new object, so equality compares the stored values and not the
 * references.
 */
using System;

namespace GameBase
{
    [Serializable]
    public class TSeatType: IEquatable<TSeatType> //主要作用是为了将其暴露到Inspector面板上
    {
        [UnityEngine.SerializeField]
        private int m_seatType;        
        public const int stBottom = 0;
        public const int stRight = 1;
        public const int stTop = 2;
        public const int stLeft = 3;
        public const int stInvalid = -1;
        
        public bool isSelf => m_seatType == stBottom; 
        
        // 隐式转换运算符
        // 如果你想要将一个类的对象作为其内部整数值来处理，你可以定义一个隐式转换运算符。
        public static implicit operator int(TSeatType seatType) => seatType.m_seatType;
        
        /// <summary>
        /// Any int is accepted, including values outside the named constants.
        /// </summary>
        public static implicit operator TSeatType(int seatType) => new TSeatType(){m_seatType = seatType};

        // 重载运算符
        public static bool operator ==(TSeatType a, TSeatType b) {
            // 如果位置类引用相同，则位置类对象相等
            // ReferenceEquals启用一种确定对象引用是否完全相同的快速方法，也就是指对象是否等与同一个对象的引用
            // （故object.ReferenceEquals 和 !=都可以用来进行引用比较），
            // 所以下面代码不从简为if (a == null || b == null)
            if(a is null)
                return b is null;
            
            return a.Equals(b);
        }
        
        // 重载不等于运算符，简化代码
        public static bool operator !=(TSeatType a, TSeatType b) => !(a == b);
        
        // 重写 Equals 函数，该函数定义位置类对象的具体比较细节
        public override bool Equals(object obj) {
            // Objects of other types, boxed ints among them, never compare equal.
            if (!(obj is TSeatType)) return false;
            return Equals((TSeatType)obj);
        }
        
        // 借助 IEquatable<T> 接口访问Equals方法（不需要装箱和拆箱，因此可能比重写Equals提供更好的性能）
        public bool Equals(TSeatType other) {
            if (other is null) return false;
            return m_seatType == other.m_seatType;
        }

        public override string ToString() => m_seatType.ToString();
        
        // 计算的哈希值将显示在哈希表数据结构中。
        public override int GetHashCode() {
            // Returns the stored value, so equal seats hash alike, as Equals requires.
            return m_seatType;
        }
    }
}
