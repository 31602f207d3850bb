/*
 * Carries the effect of a used prop as its single field.
 */
using Components.Prop;

namespace Components.GlobalScene {
    public class UsePropertyEvent {
        public PropUseEffect UseEffect;
    }
}
