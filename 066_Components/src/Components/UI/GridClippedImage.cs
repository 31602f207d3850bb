/*
 * A uGUI Graphic that draws its sprite stretched over the rect as a grid of dimensions.x by
 * dimensions.y cells, leaving out every cell in a clipped piece. OnPopulateMesh lays out
 * (columns+1)*(rows+1) shared vertices row by row from the bottom, with UVs spread over the
 * sprite's area of its texture. It then adds two triangles for each unclipped cell. Changing the
 * sprite or the pieces marks the graphic dirty so the mesh is rebuilt.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Cheers;

namespace Components.UI
{
    public class GridClippedImage : Graphic
    {
        public Sprite m_sprite;
        public Vector2Int dimensions;
        [SerializeField]
        Piece[] _clippedPieces;

        public Sprite sprite
        {
            get => m_sprite;
            set
            {
                // True when the new value equals the current sprite, so a rebuild is requested
                // only on an actual change.
                var hasSpriteOld = value == m_sprite;
                m_sprite = value;
                if (!hasSpriteOld)
                    SetAllDirty();
            }
        }

        public override Texture mainTexture
        {
            get
            {
                if (m_sprite != null) return m_sprite.texture;
                return s_WhiteTexture;
            }
        }

        public void SetClippedPieces(IEnumerable<Piece> pieces)
        {
            if (pieces != null)
                _clippedPieces = pieces.ToArray();
            else
                _clippedPieces = null;

            SetAllDirty();
        }

        void ValidateDimensions()
        {
            // Clamping to at least 1 avoids division by zero in the grid and UV sizes, and writes
            // the corrected value back to the field.
            dimensions.x = Mathf.Max(dimensions.x, 1);
            dimensions.y = Mathf.Max(dimensions.y, 1);
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();

            ValidateDimensions();

            PopulateVertices(vh);
            PopulateTriangles(vh);
        }

        private Rect ComputeSpriteUvRect()
        {
            if (m_sprite == null) return new Rect(0, 0, 1, 1);
            // Normalizes the sprite's rect, shifted by textureRectOffset, by the texture size:
            // with no offset, a 256x256 rect at (128,0) in a 512x512 texture gives (0.25, 0, 0.5,
            // 0.5).
            var spriteSize = new Vector2(m_sprite.texture.width, m_sprite.texture.height);
            var textureRect = m_sprite.textureRect;
            textureRect.center += m_sprite.textureRectOffset;
            return new Rect(
                textureRect.x / spriteSize.x,
                textureRect.y / spriteSize.y,
                textureRect.width / spriteSize.x,
                textureRect.height / spriteSize.y);
        }

        void PopulateVertices(VertexHelper vh)
        {
            var screenSize = rectTransform.rect.size;

            var gridSize = new Vector2(screenSize.x / dimensions.x, screenSize.y / dimensions.y);

            // An offset of minus pivot times size puts vertex (0,0) on the rect's bottom-left
            // corner; a 200x100 rect with a centred pivot gives (-100,-50).
            var fixedPivot = -rectTransform.pivot;
            var offset = new Vector2(rectTransform.rect.width * fixedPivot.x, rectTransform.rect.height * fixedPivot.y);

            var spriteUvRect = ComputeSpriteUvRect();
            var uvDimensions = new Vector2(spriteUvRect.width/dimensions.x,spriteUvRect.height/dimensions.y);

            var vertex = UIVertex.simpleVert;
            // Vertex index i equals y*(dimensions.x+1)+x, which PopulateTriangles relies on.
            for (int y = 0, i = 0; y < dimensions.y + 1; y++)
            {
                for (int x = 0; x < dimensions.x + 1; x++, i++)
                {
                    vertex.position = new Vector3(x*gridSize.x, y*gridSize.y, 0)+(Vector3)offset;
                    vertex.uv0 = new Vector2(spriteUvRect.x + x * uvDimensions.x, spriteUvRect.y + y * uvDimensions.y);
                    vh.AddVert(vertex);
                }
            }
        }

        void PopulateTriangles(VertexHelper vh)
        {
            // baseVertIndex counts cells and still advances for clipped ones, because continue
            // runs the loop increment. Adding y turns it into a vertex index, since each vertex
            // row has one extra vertex: with dimensions (3,2), cell (0,1) has baseVertIndex 3 and
            // uses vertices 4, 5, 8 and 9.
            for (int y = 0, baseVertIndex = 0; y < dimensions.y; y++)
            {
                for (int x = 0; x < dimensions.x; x++, baseVertIndex++)
                {
                    if (IsCellClipped(x, y)) continue;
                    int bottomLeft, topLeft, topRight, bottomRight;
                    bottomLeft = baseVertIndex + y;
                    bottomRight = bottomLeft + 1;
                    topLeft = bottomLeft + dimensions.x + 1;
                    topRight = topLeft + 1;

                    vh.AddTriangle(bottomLeft, topLeft, topRight);
                    vh.AddTriangle(bottomRight, bottomLeft, topRight);
                }
            }
        }

        bool IsCellClipped(int x, int y)
        {
            // Every piece is scanned for each cell; a null array clips nothing.
            if (_clippedPieces == null) return false;

            var cell = new Cell(x, y);
            foreach (var piece in _clippedPieces)
            {
                if (piece.IsCellInPiece(cell)) return true;
            }

            return false;
        }

        [System.Serializable]
        public struct Cell
        {
            public int x;
            public int y;
            public Cell(int x, int y)
            {
                this.x = x;
                this.y = y;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is Cell)) return false;
                return this == (Cell)obj;
            }

            public static bool operator ==(Cell a, Cell b)
            {
                return a.x == b.x && a.y == b.y;
            }

            public static bool operator !=(Cell a, Cell b)
            {
                return !(a == b);
            }

            public override int GetHashCode()
            {
                return (13 * 7 + x.GetHashCode()) * 7 + y.GetHashCode();
            }

            public static Cell Deserialize(string cellString)
            {
                // Strips the parentheses and splits on the comma, so "(2,3)" becomes cell (2,3); a
                // malformed part makes int.Parse throw.
                var xy = cellString.Replace("(", "").Replace(")", "")
                    .Split(',');

                return new Cell(
                    int.Parse(xy[0]),
                    int.Parse(xy[1])
                );
            }
        }

        [System.Serializable]
        public class Piece
        {
            public List<Cell> cells = new List<Cell>();

            public bool IsCellInPiece(Cell cell) => cells.Any(c => c == cell);

            public static Piece Deserialize(string pieceString)
            {
                // Cells are separated by ';' and empty parts are dropped, so "(0,4);(1,4);" yields
                // two cells.
                var cellStrings = pieceString
                    .Split(new[] {';'}, System.StringSplitOptions.RemoveEmptyEntries);

                var piece = new Piece();

                foreach (var cellString in cellStrings)
                {
                    piece.cells.Add(Cell.Deserialize(cellString));
                }

                return piece;
            }
        }
    }
}
