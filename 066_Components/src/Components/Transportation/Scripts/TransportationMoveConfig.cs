/*
 * Picks one move path from the stored TransportationMovePath list for the current scene, table
 * type and seat, and hands its points and carrier type to the caller. Unknown tables get a random
 * path matching scene and table type; square and round tables prefer paths for the given seat.
 * When the filters leave nothing, the choice falls back to the whole list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using UnityEngine;

namespace Components.Transportation.Scripts
{
    public class TransportationMoveConfig : ModelingView<TransportationMoveConfig.Model>
    {
        public class Model
        {
            // ReSharper disable once MemberCanBePrivate.Global
            public Action<Transform[], TransportationType> GetPathsCallback;
            // ReSharper disable once MemberCanBePrivate.Global
            public TableType                               TableType;
            // ReSharper disable once MemberCanBePrivate.Global
            public int                                     SeatIndex;
        }

        public TransportationMovePath[] movePaths;

        public override Task UpdateView(Model model)
        {
            TransportationMovePath path = null;
            // Table types not listed here leave path null, so the callback is not invoked.
            switch (model.TableType)
            {
                case TableType.Unknown:
                    path = GetRandomPath(model.TableType);
                    break;
                case TableType.Square:
                case TableType.Round:
                    path = GetPathBySeat(model.TableType, model.SeatIndex);
                    break;
            }

            if (!path)
                return Task.CompletedTask;
            model.GetPathsCallback?.Invoke(path.points, path.type);
            return Task.CompletedTask;
        }

        private TransportationMovePath GetRandomPath(TableType tableType)
        {
            var sceneType = App.database.NowUserScene.SceneType;
            var r = movePaths
                    .Where(p => p.sceneTypes.Contains(sceneType))
                    .Where(p => p.tableType == tableType);
            r = r.Any() ? r : movePaths;
            return r.ElementAt(new System.Random().Next(0, r.Count()));
        }

        private TransportationMovePath GetPathBySeat(TableType tableType,
                                                     int       seatIdx)
        {
            var sceneType = App.database.NowUserScene.SceneType;
            var r = movePaths
                    .Where(p => p.sceneTypes.Contains(sceneType))
                    .Where(p => p.tableType == tableType);
            // Example: matching paths A (seat 0), B and C (seat 1); seat 1 picks B or C at random,
            // seat 3 picks among A, B and C, and no scene or table match picks from every path.
            var rBySeat = r.Where(p => p.seatIndex == seatIdx);
            var rPicked = rBySeat.Any() ? rBySeat : r;
            rPicked = rPicked.Any() ? rPicked : movePaths;
            return rPicked.ElementAt(new System.Random().Next(0, rPicked.Count()));
        }

        [ClickMe]
        // ReSharper disable once UnusedMember.Local
        private void EditorGetMovePath()
        {
            // Collects the active TransportationMovePath components on this object and its
            // children, replacing the stored array.
            movePaths = GetComponentsInChildren<TransportationMovePath>();
        }
    }
}
