/*
 * Gives the stored time for a key: it calls Source with the key and :time and returns the result,
 * or 0 when that result is nil or false.
 */
using System;
using clojure.lang;

[Serializable]
    public class TimeFallback : AFunction {
        public override object invoke(object key) {
                        
                object found = ((IFn)Source).invoke(key, TimeKeyword);
                if(RT.booleanCast(found))
                    return found;
                else
                    return 0L;
            }
        public override bool HasArity(int _as) {
            if(_as != 1) {
            return false;
        }
        return true;
        }
        
            internal static Keyword TimeKeyword;
            /// <summary>
            /// This field must be set before invoke runs, because a null Source fails at the cast
            /// call.
            /// </summary>
            internal object Source;
             static TimeFallback() {
                TimeKeyword = Keyword.intern(null, @"time");
              }
        }
