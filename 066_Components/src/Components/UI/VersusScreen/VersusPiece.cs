/*
 * A UI Graphic that draws one piece of a versus screen from a supplied mesh, plus an avatar
 * RawImage and an optional full-screen background. RebuildPiece finds the mesh's bounding rect and
 * moves and sizes this RectTransform to it. It stores the vertices relative to that centre, and
 * OnPopulateMesh emits them as local geometry. The background is shifted back by the same centre
 * and sized to the screen, so it stays aligned with the parent. Changing the avatar texture or
 * decoration flags reapplies them at once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Cheers;

namespace Components.UI.VersusScreen
{
[ExecuteInEditMode]
public class VersusPiece : Graphic {
    [SerializeField][FlagEnum]
    VersusDecorations _decorations = VersusDecorations.All;

    [SerializeField]
    Vector2 _avatarSize = new Vector2(650, 650);

    [SerializeField]
    private Vector3 _avatarOffset = new Vector3(0, 0, 1f);

    [SerializeField]
    private Vector3 _sofa2AvatarOffset = new Vector3(0, 0, 1f);

    [SerializeField]
    Texture avatarTexture;

    [SerializeField]
    UnityEngine.UI.Image _background;

    Vector3[] _verts;
    int[] _tris;

    Rect _rect = Rect.zero;
    /// <summary>
    /// The size the background is stretched to; RebuildPiece replaces the default with the given
    /// screen size.
    /// </summary>
    Vector2 _screenSize = new Vector2(1920f, 1080f);

    public Texture AvatarTexture { set => SetAvatarTexture(value); }

    /// <summary>
    /// Every piece draws with the white texture, so only the Graphic color shows and the zero uv0
    /// values are harmless.
    /// </summary>
    public override Texture mainTexture { get => Graphic.s_WhiteTexture; }

    public VersusDecorations decorations { get => _decorations; set => SetDecorations(value); }



    protected override void Start() {
        base.Start();
        UpdateAvatar();
        UpdateDecorations();
    }

    /// <summary>
    /// Verts are relative to the parent's centre, since anchors and pivot are set to the middle.
    /// Verts spanning x 100..300 and y -50..50 give centre (200,0), size 200x100 and local x
    /// -100..100. Null or empty verts keep the current mesh and rect but still reapply avatar and
    /// decorations.
    /// </summary>
    public Vector2 RebuildPiece(Vector3[] verts, int[] tris, int screenWidth, int screenHeight) {
        _screenSize = new Vector2(screenWidth, screenHeight);
        _rect = FindMeshRect(verts);
        if (verts != null && verts.Length > 0) {
            rectTransform.anchorMin = rectTransform.anchorMax = rectTransform.pivot = Vector2.one * 0.5f;
            rectTransform.anchoredPosition = _rect.center;
            rectTransform.sizeDelta = _rect.size;
            _verts = (from v in verts select v - _rect.center.ToVector3(0f)).ToArray();
            // tris must be non-null whenever verts are non-empty; the copy is taken from it here.
            _tris = tris.ToArray();
            SetAllDirty();
        }
        UpdateAvatar();
        UpdateDecorations();
        return _rect.center;
    }

    public void SetAvatarTexture(Texture texture) {
        this.avatarTexture = texture;
        UpdateAvatar();
    }

    public void SetDecorations(VersusDecorations decorations) {
        _decorations = decorations;
        UpdateDecorations();
    }

    /// <summary>
    /// With no verts, the current rect is reused and recentred on the anchored position, so the
    /// background offset stays consistent.
    /// </summary>
    Rect FindMeshRect(Vector3[] verts) {
        if (verts == null || verts.Length == 0) {
            Rect current = rectTransform.rect;
            current.center = rectTransform.anchoredPosition;
            return current;
        }
        float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
        foreach (Vector3 v in verts) {
            if (v.x < xMin) {
                xMin = v.x;
            }
            if (v.x > xMax) {
                xMax = v.x;
            }
            if (v.y < yMin) {
                yMin = v.y;
            }
            if (v.y > yMax) {
                yMax = v.y;
            }
        }
        // A zero-size rect at the minimum corner is widened by assigning xMax and yMax.
        return new Rect(xMin, yMin, 0f, 0f) { xMax = xMax, yMax = yMax };
    }

    /// <summary>
    /// _avatar must be assigned. It gets the texture, is sized to _avatarSize and is placed by
    /// _avatarOffset.
    /// </summary>
    void UpdateAvatar() {
        _avatar.texture = avatarTexture;
        _avatar.rectTransform.sizeDelta = _avatarSize;
        SetComponentRectTransform(_avatar.rectTransform, _avatarOffset);
    }

    void UpdateDecorations() {
        // When the Background flag bit is set, the background moves to the first sibling slot so
        // it draws behind its siblings. It is then offset by -_rect.center to sit at the parent's
        // centre wherever the piece moved.
        if (_background != null && (_decorations & VersusDecorations.Background) == VersusDecorations.Background) {
            _background.rectTransform.SetSiblingIndex(0);
            _background.gameObject.SetActive(true);
            _background.rectTransform.anchoredPosition = -_rect.center;
            _background.rectTransform.anchorMin = _background.rectTransform.anchorMax = _background.rectTransform.pivot = Vector2.one * 0.5f;
            _background.rectTransform.sizeDelta = _screenSize;
        } else if (_background != null) {
            _background.gameObject.SetActive(false);
        }
    }

    void SetComponentRectTransform(RectTransform rt, Vector3 offset) {
        // Anchors and pivot sit at the bottom centre. The offset's x and y position the element,
        // and z becomes a uniform scale, so (0,0,1) keeps scale 1.
        rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2(0.5f, 0f);
        rt.anchoredPosition = offset;
        rt.localScale = Vector3.one * offset.z;
    }

    [SerializeField]
    public UnityEngine.UI.RawImage _avatar;

    protected override void OnPopulateMesh(VertexHelper vh) {
        // With no mesh, the default Graphic quad is drawn.
        if (_verts == null || _tris == null || _verts.Length == 0 || _tris.Length == 0) {
            base.OnPopulateMesh(vh);
            return;
        }
        vh.Clear();
        foreach (Vector3 v in _verts) {
            UIVertex vert = UIVertex.simpleVert;
            vert.position = v;
            vert.uv0 = Vector2.zero;
            vh.AddVert(vert);
        }

        // _tris holds index triples into _verts, so its length must be a multiple of 3.
        for (int i = 0; i < _tris.Length; i += 3) {
            vh.AddTriangle(_tris[i], _tris[i + 1], _tris[i + 2]);
        }
    }
}
}
