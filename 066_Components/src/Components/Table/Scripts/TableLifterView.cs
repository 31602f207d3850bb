/*
 * Animates a table lift up and down along local Y with DOTween. A Model holds an ordered list of
 * Up, Down and Stay operations, each with a duration. The static factories create a Model and the
 * Then overloads chain more operations onto it. UpdateView turns the list into one sequence and
 * returns a task that finishes with it. The raised height is the local Y read in Awake, and the
 * lowered height is that value minus liftLength.
 */
using System.Linq;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;

namespace Components.Table.Scripts
{
    public class TableLifterView : ModelingView<TableLifterView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public enum Op
            {
                Up,
                Down,
                Stay,
            }

            [System.Serializable]
            public class Operation
            {
                public Op op;
                public float timeSec;
            }

            /// <summary>
            /// Only the factories and Then set this list, and each Then returns a new Model without
            /// changing the current one. A Model made with new Model() has a null list, so chains
            /// should start from Up, Down or Stay.
            /// </summary>
            public Operation[] operations { get; private set; }

            public static Model Up(float timeSec)
            {
                return new Model
                {
                    operations = new[] { new Operation { op = Op.Up, timeSec = timeSec } }
                };
            }

            public static Model Down(float timeSec)
            {
                return new Model
                {
                    operations = new[] { new Operation { op = Op.Down, timeSec = timeSec } }
                };
            }

            public static Model Stay(float timeSec)
            {
                return new Model
                {
                    operations = new[] { new Operation { op = Op.Stay, timeSec = timeSec } }
                };
            }

            /// <summary>
            /// Example: Up(1).Then(Stay(2)).Then(Model.Op.Down, 1) moves up for 1 s, waits 2 s,
            /// then moves down for 1 s, 4 s in total.
            /// </summary>
            public Model Then(Model model)
            {
                return new Model
                {
                    operations = operations.Concat(model.operations).ToArray()
                };
            }

            public Model Then(Op op, float timeSec)
            {
                return new Model
                {
                    operations = operations.Append(new Operation { op = op, timeSec = timeSec }).ToArray()
                };
            }

            public Model Then(params Operation[] ops)
            {
                return new Model
                {
                    operations = operations.Concat(ops).ToArray()
                };
            }
        }

        [SerializeField]
        private Transform tableLift;

        [SerializeField]
        private float liftLength;

        private float liftRawHeight;

        private void Awake()
        {
            // This height is read once, so Up always returns to the height the lift had at Awake.
            liftRawHeight = tableLift.localPosition.y;
        }

        public override Task UpdateView(Model model)
        {
            // Any sequence still running for this view, tagged through SetId(this), is killed, so
            // the new model replaces it. The lift then moves on from wherever the killed tween
            // left it.
            DOTween.Kill(this);

            var sequence = DOTween.Sequence().SetId(this);
            foreach (var op in model.operations)
                AppendOperation(sequence, op);

            return sequence.AsyncWaitForCompletion();
        }

        private Sequence AppendOperation(Sequence sequence, Model.Operation operation)
        {
            // Stay only adds a pause. Up and Down tween to fixed targets, so two Ups in a row
            // simply hold the raised height for the second duration.
            if (operation.op == Model.Op.Stay)
            {
                sequence.AppendInterval(operation.timeSec);
                return sequence;
            }

            switch (operation.op)
            {
                case Model.Op.Up:
                    sequence.Append(tableLift.DOLocalMoveY(liftRawHeight, operation.timeSec));
                    break;
                case Model.Op.Down:
                    // Example: with a raw height of 0.5 and a liftLength of 0.3, the lift moves
                    // down to 0.2.
                    sequence.Append(tableLift.DOLocalMoveY(liftRawHeight - liftLength, operation.timeSec));
                    break;
            }

            return sequence;
        }
    }
}
