/*
 * Defines the Clojure keywords used as keys in UI element data maps, and string constants for
 * names that appear in that data. Each keyword is created once as a static readonly field, so
 * lookups such as data.Get(UIField.ID) always use the same instance. Fields are grouped by element
 * kind: node layout, then text, image, button, input, scroll view, mask and entity photo, followed
 * by a few state and event keys. The node, text, image, button and input kinds each pair a type
 * name string with a keyword in the ui namespace.
 */
using System;
using Nornerio.ClojureTool;
using static Nornerio.ClojureTool.Clj;

namespace Nornerio.UI.Unity
{
    public static class UIField
    {
        /// <summary>
        /// Namespace given to the type keywords below. Because of it, TextTypeKeyword and the plain
        /// Text key are different keywords even though both are named text.
        /// </summary>
        const string UINameSpace = "ui";
        /// <summary>
        /// Plain keywords like this one carry no namespace, and their names must match the data
        /// exactly, hyphens included.
        /// </summary>
        public static readonly clojure.lang.Keyword IsRoot = Keyword("is-root");
        public static readonly clojure.lang.Keyword NameKeyword = Keyword("name");
        public static readonly clojure.lang.Keyword EntityType = Keyword("entity-type");
        /// <summary>
        /// UnityAdapter.SyncLayout reads this key into the view component's ID.
        /// </summary>
        public static readonly clojure.lang.Keyword ID = Keyword("ui-id");
        public const string NodeType =  "node";
        /// <summary>
        /// Built from the NodeType constant, so the string and the keyword name cannot drift apart.
        /// </summary>
        public static readonly clojure.lang.Keyword NodeTypeKeyword = Keyword(UINameSpace, NodeType);
        public static readonly clojure.lang.Keyword Children= Keyword("children");
        public static readonly clojure.lang.Keyword Position= Keyword("position");
        public static readonly clojure.lang.Keyword Size= Keyword("size");
        public static readonly clojure.lang.Keyword Anchor= Keyword("anchor");
        public static readonly clojure.lang.Keyword Pivot= Keyword("pivot");
        public static readonly clojure.lang.Keyword Rotation= Keyword("rotation");
        public static readonly clojure.lang.Keyword Scale= Keyword("scale");
        /// <summary>
        /// The layout names Free, Vertical, Horizon and Grid follow this key; note the spelling
        /// horizon, not horizontal.
        /// </summary>
        public static readonly clojure.lang.Keyword ChildLayout= Keyword("child-layout");
        public const string Free =  "free";
        public const string Vertical =  "vertical";
        public const string Horizon =  "horizon";
        public const string Grid =  "grid";
        /// <summary>
        /// Four further names come just before the SizeRelation key: raw-size and three that share
        /// the extend- prefix.
        /// </summary>
        public const string RawSize = "raw-size";
        public const string ExtendChild = "extend-child";
        public const string ExtendSpacing = "extend-spacing";
        public const string ExtendParent = "extend-parent";
        public static readonly clojure.lang.Keyword SizeRelation= Keyword("size-relation");
        public static readonly clojure.lang.Keyword IgnoreLayout= Keyword("ignore-layout");
        public static readonly clojure.lang.Keyword Padding= Keyword("padding");
        public static readonly clojure.lang.Keyword Spacing= Keyword("spacing");
        public static readonly clojure.lang.Keyword ChildAlignment= Keyword("child-alignment");
        /// <summary>
        /// Fifteen alignment names form three rows (upper, middle, lower) by five columns (left,
        /// center, right, justified, flush), each written row first with a hyphen.
        /// </summary>
        public const string UpperLeft =  "upper-left";
        public const string UpperCenter =  "upper-center";
        public const string UpperRight =  "upper-right";
        public const string UpperJustified =  "upper-justified";
        public const string UpperFlush =  "upper-flush";
        public const string MiddleLeft =  "middle-left";
        public const string MiddleCenter =  "middle-center";
        public const string MiddleRight =  "middle-right";
        public const string MiddleJustified =  "middle-justified";
        public const string MiddleFlush =  "middle-flush";
        public const string LowerLeft =  "lower-left";
        public const string LowerCenter =  "lower-center";
        public const string LowerRight =  "lower-right";
        public const string LowerJustified =  "lower-justified";
        public const string LowerFlush =  "lower-flush";
        /// <summary>
        /// CellSize and GridLimit are separate keys from Size and from the Grid name string.
        /// </summary>
        public static readonly clojure.lang.Keyword CellSize= Keyword("cell-size");
        public static readonly clojure.lang.Keyword GridLimit= Keyword("grid-limit");
        
        public const string TextType =  "text";
        /// <summary>
        /// Namespaced with ui, so it never equals the plain Text key on the next line, even though
        /// both use the name text.
        /// </summary>
        public static readonly clojure.lang.Keyword TextTypeKeyword = Keyword(UINameSpace, TextType);
        public static readonly clojure.lang.Keyword Text = Keyword("text");
        public static readonly clojure.lang.Keyword FontSize = Keyword("font-size");
        public static readonly clojure.lang.Keyword AutoSize = Keyword("auto-size");
        public static readonly clojure.lang.Keyword TextSpacing = Keyword("text-spacing");
        public static readonly clojure.lang.Keyword RichText = Keyword("rich-text");
        public static readonly clojure.lang.Keyword Overflow = Keyword("overflow");
        public static readonly clojure.lang.Keyword Alignment = Keyword("alignment");
        /// <summary>
        /// Width, Offset, Softness and Color are declared once rather than per effect, so outline,
        /// shadow and other entries that use them share one keyword each.
        /// </summary>
        public static readonly clojure.lang.Keyword Outline = Keyword("outline");
        public static readonly clojure.lang.Keyword Width = Keyword("width");
        public static readonly clojure.lang.Keyword Face = Keyword("face");
        public static readonly clojure.lang.Keyword FaceImage = Keyword("face-image");
        public static readonly clojure.lang.Keyword Shadow = Keyword("shadow");
        public static readonly clojure.lang.Keyword Offset = Keyword("offset");
        public static readonly clojure.lang.Keyword Softness = Keyword("softness");
        public static readonly clojure.lang.Keyword Color = Keyword("color");
        /// <summary>
        /// Color and Colors are distinct keys that differ only by the trailing s.
        /// </summary>
        public static readonly clojure.lang.Keyword Colors = Keyword("colors");
        public static readonly clojure.lang.Keyword RaycastTarget = Keyword("raycast-target");
        
        public const string ImageNameSpace = "img";
        public const string ImageType = "image";
        public const string ExternalImage = "external-image";
        /// <summary>
        /// Image drawing mode names; the radial ones carry their angle as a number after radial-.
        /// </summary>
        public const string Sliced = "sliced";
        public const string Simple = "simple";
        public const string Tiled = "tiled";
        public const string Filled = "filled";
        public const string Radial90 = "radial-90";
        public const string Radial180 = "radial-180";
        public const string Radial360 = "radial-360";
        /// <summary>
        /// Like the other type keywords, it uses the ui namespace, so it is not equal to the plain
        /// Image key declared next.
        /// </summary>
        public static readonly clojure.lang.Keyword ImageTypeKeyword = Keyword(UINameSpace, ImageType);
        public static readonly clojure.lang.Keyword Image = Keyword("image");
        /// <summary>
        /// Built from the ExternalImage constant, so the keyword name and the string always agree.
        /// </summary>
        public static readonly clojure.lang.Keyword ExternalImageKeyword = Keyword(ExternalImage);
        public static readonly clojure.lang.Keyword ExternalImageColor = Keyword("external-image-color");
        public static readonly clojure.lang.Keyword PlayTimes = Keyword("play-times");
        public static readonly clojure.lang.Keyword FillAmount = Keyword("fill-amount");
        public static readonly clojure.lang.Keyword Clockwise = Keyword("clockwise");
        public static readonly clojure.lang.Keyword FillOrigin = Keyword("fill-origin");
        public static readonly clojure.lang.Keyword FillType = Keyword("fill-type");
        public static readonly clojure.lang.Keyword FillMethod = Keyword("fill-method");
        
        public const string ButtonType =  "button";
        /// <summary>
        /// ButtonImage and ButtonText use a button- prefix, which keeps them distinct from the
        /// plain Image and Text keys.
        /// </summary>
        public static readonly clojure.lang.Keyword ButtonTypeKeyword = Keyword(UINameSpace, ButtonType);
        public static readonly clojure.lang.Keyword OnClick = Keyword("on-click");
        public static readonly clojure.lang.Keyword ButtonImage = Keyword("button-image");
        public static readonly clojure.lang.Keyword ButtonText = Keyword("button-text");
        
        public const string InputType =  "input";
        /// <summary>
        /// Plain strings from Standard to Custom. Name among them is not NameKeyword, although both
        /// spell name.
        /// </summary>
        public const string Standard = "standard";
        public const string Autocorrected = "autocorrected";
        public const string AlphaNumeric = "alpha-numeric";
        public const string Integer = "integer";
        public const string Decimal = "decimal";
        public const string Name = "name";
        public const string Email = "email";
        public const string Password = "password";
        public const string Pin = "pin";
        public const string Custom = "custom";
        /// <summary>
        /// InputImage, InputPlaceholder and InputText use an input- prefix, in the same way the
        /// button keys do.
        /// </summary>
        public static readonly clojure.lang.Keyword InputTypeKeyword = Keyword(UINameSpace, InputType);
        public static readonly clojure.lang.Keyword Interactable = Keyword("interactable");
        public static readonly clojure.lang.Keyword CharacterLimit = Keyword("character-limit");
        public static readonly clojure.lang.Keyword InputImage = Keyword("input-image");
        public static readonly clojure.lang.Keyword InputPlaceholder = Keyword("input-placeholder");
        public static readonly clojure.lang.Keyword InputText = Keyword("input-text");
        /// <summary>
        /// Three line mode names: one single-line and two multi-line variants, told apart by submit
        /// or newline.
        /// </summary>
        public const string SingleLine = "single-line";
        public const string MultiLineSubmit = "multi-line-submit";
        public const string MultiLineNewline = "multi-line-newline";
        
        /// <summary>
        /// Scroll view, mask and entity photo have only a type name string, with no ui-namespaced
        /// keyword as the kinds above have.
        /// </summary>
        public const string ScrollViewType =  "scroll-view";
        public static readonly clojure.lang.Keyword Background = Keyword("background");
        public static readonly clojure.lang.Keyword Scrollbar = Keyword("scrollbar");
        public static readonly clojure.lang.Keyword Enable = Keyword("enable");
        public static readonly clojure.lang.Keyword Handle = Keyword("handle");
        public static readonly clojure.lang.Keyword ViewPort = Keyword("viewport");
        public static readonly clojure.lang.Keyword Content = Keyword("content");
        public static readonly clojure.lang.Keyword Visibility = Keyword("visibility");
        /// <summary>
        /// The constant names differ from their values. Data must spell by-status and by-content,
        /// not the C# names.
        /// </summary>
        public static class ScrollbarVisibility
        {
            public const string Permanent = "by-status";
            public const string AutoHideAndExpandViewport = "by-content";
        }
        public static readonly clojure.lang.Keyword ScrollPosition = Keyword("scroll-position");
        /// <summary>
        /// The question mark is part of the keyword name, so data must contain hold-prev-pos?
        /// exactly. ShowMask and ContinuousTracking follow the same rule.
        /// </summary>
        public static readonly clojure.lang.Keyword HoldPrevPos = Keyword("hold-prev-pos?");

        public const string MaskType =  "mask";
        /// <summary>
        /// Mask is a key while MaskType above is only a string; both spell mask.
        /// </summary>
        public static readonly clojure.lang.Keyword Mask = Keyword("mask");
        public static readonly clojure.lang.Keyword ShowMask = Keyword("show-mask?");
        
        public const string EntityPhotoType =  "entity-photo";
        public static readonly clojure.lang.Keyword Entity = Keyword("entity");
        /// <summary>
        /// Nested so that camera keys are grouped together. Unlike most value names in this file,
        /// orthographic and photo are keywords, not strings.
        /// </summary>
        public static class CameraConfig
        {
            public static readonly clojure.lang.Keyword Projection = Keyword("projection");
            public static readonly clojure.lang.Keyword Fov = Keyword("fov");
            public static readonly clojure.lang.Keyword PhotoSize = Keyword("photo-size");
            public static readonly clojure.lang.Keyword ClipNear = Keyword("clip-near");
            public static readonly clojure.lang.Keyword ClipFar = Keyword("clip-far");
            public static readonly clojure.lang.Keyword OrthographicProjection = Keyword("orthographic");
            public static readonly clojure.lang.Keyword Mode = Keyword("mode");
            public static readonly clojure.lang.Keyword PhotoMode = Keyword("photo");
            public static readonly clojure.lang.Keyword Depth = Keyword("depth");
            public static readonly clojure.lang.Keyword CullingMask = Keyword("culling-mask");
            public static readonly clojure.lang.Keyword BackgroundColor = Keyword("background-color");
            public static readonly clojure.lang.Keyword Follow = Keyword("follow");
        }
        public static readonly clojure.lang.Keyword Camera = Keyword("camera");
        public static readonly clojure.lang.Keyword ContinuousTracking = Keyword("continuous-tracking?");
        /// <summary>
        /// ContentType and LineType are plain keys; the content and line mode names are the strings
        /// declared in the input group.
        /// </summary>
        public static readonly clojure.lang.Keyword ContentType = Keyword("content-type");
        public static readonly clojure.lang.Keyword LineType = Keyword("line-type");
        
        /// <summary>
        /// Active, ForceSyncText and the two on- event keys are declared after all the
        /// kind-specific groups.
        /// </summary>
        public static readonly clojure.lang.Keyword Active = Keyword("active");
        public static readonly clojure.lang.Keyword ForceSyncText = Keyword("force-sync-text");
        public static readonly clojure.lang.Keyword OnValueChanged = Keyword("on-value-changed");
        public static readonly clojure.lang.Keyword OnEndEdit = Keyword("on-end-edit");
    }
}
