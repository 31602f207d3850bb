/*
 * Displays one board block by holding its Block data and a piece model instantiated from
 * PiecePrefabConfig for the block's PieceType.
 */
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.Config;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class BlockView : MonoBehaviour
    {
        public Block Block { get; private set; }

        public void UpdateData(Block block)
        {
            Block = block;
            
            // Block is updated on every call, but the piece model is rebuilt only when the type
            // changes.
            if (_pieceType == block.PieceType) return;
            _pieceType = block.PieceType;

            if (_pieceView)
            {
                Destroy(_pieceView.gameObject);
            }
            
            var prefab = Config.GetPrefab(block.PieceType);
            // A type with no prefab leaves no piece. The model keeps its prefab local transform
            // under PieceRoot.
            _pieceView = prefab ? Instantiate(prefab, PieceRoot, false) : null;
        }

        [SerializeField] private Transform PieceRoot = default;

        public PiecePrefabConfig Config;

        private PieceType _pieceType;

        private PieceView _pieceView;
    }
}
