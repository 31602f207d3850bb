/*
 * Builds the baseline values that parsed UI data is compared against, and strips entries that
 * match that baseline. GenerateDefaultData creates throwaway GameObjects for a text, an image, a
 * button and an input field. It runs the text, image, button and input syncers on them with empty
 * maps, parses each component back into Clojure data keyed by Type, then destroys every object it
 * created. The parsers then call RemoveDuplicate against these baselines, so their output only
 * carries values that differ.
 */
using System.Collections.Generic;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.BasicViews;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Parser
{
    public static class FilterTool
    {
        /// <summary>
        /// Keys of the baseline dictionary. SelectableImage holds the data of an image created with
        /// raycastTarget true, used for button images, while Image holds one created with
        /// raycastTarget false.
        /// </summary>
        public enum Type
        {
            Layout,
            Text,
            Image,
            SelectableImage,
            Button,
            Input,
        }

        /// <summary>
        /// Keeps each entry of data whose value is null or differs from the default in map. For
        /// example, with the default {:a 1 :b 2} and {:a 1 :b 3}, the result is {:b 3}. Comparison
        /// uses Equals, so vectors compare by value.
        /// </summary>
        internal static object RemoveDuplicate(object map, object data) =>
            Clj.Var("clojure.core", "reduce-kv").invoke(Clj.Fn((object init, object key, object value) =>
            {
                // Folds over data starting from an empty map, so empty data gives {} and a key
                // equal to its default is simply never added.
                var get = Clj.Var("clojure.core", "get");
                Debug.Log($"key: {key} value: {value} default value: {get.invoke(map, key)} assoc? {value is null || !value.Equals(get.invoke(map,key))}\ninit: {init}");
                // A null value is kept even when the default is also null. A key missing from the
                // defaults gets null from get, so any non-null value for it is kept. Equals is
                // type-sensitive on boxed numbers, so a boxed float never equals a boxed double of
                // the same value.
                return value is null || !value.Equals(get.invoke(map, key))
                    ? ClojureObjectConverter.CastMap(init).assoc(key, value)
                    : // don't assoc value.
                    init;
            }), Clj.Map(), 
                data);
        

        /// <summary>
        /// Shared state for building the dummy objects. Every GameObject created is recorded in
        /// gameObjects so it can be destroyed at the end, and the same text and image syncers are
        /// reused for the text and image parts of the button and input field.
        /// </summary>
        private struct CreationContext
        {
            public List<GameObject> gameObjects;
            public TextSyncer textSyncer;
            public ImageSyncer imageSyncer;
        }
        
        public static Dictionary<Type, object> GenerateDefaultData()
        {
            CreationContext con;
            // Both syncers get ResourceProvider, so any resource request completes at once with a
            // blank sprite.
            con.textSyncer = new TextSyncer(null, ResourceProvider);
            con.imageSyncer = new ImageSyncer(ResourceProvider);
            con.gameObjects = new List<GameObject>();
            var textView = CreateUITextView(out var mesh, ref con);
            CreateUIImageView(false, out var image, ref con);

            // button 
            var button = CreateUiComponent<Button>(ref con);
            var buttonView = button.AddComponent<ButtonView>();
            
            buttonView.button = button;
            // The button's image is built with raycastTarget true, and its parsed data becomes the
            // SelectableImage baseline, separate from the plain image above.
            buttonView.image = CreateUIImageView(true, out var buttonImage, ref con);
            buttonView.text = CreateUITextView(out _, ref con);

            // Syncing with an empty map leaves the button in the state the syncer gives for no
            // data, and that state is what gets parsed as the Button baseline.
            new ButtonSyncer(con.textSyncer, con.imageSyncer, null)
                .Sync(Clj.Map(), buttonView);

            // input field
            var inputField = CreateUiComponent<TMP_InputField>(ref con);
            var inputView = inputField.AddComponent<InputView>();
            inputView.inputField = inputField;
            inputView.image = CreateUIImageView(true, out _, ref con);
            inputView.placeholder = CreateUITextView(out var placeholderText, ref con);
            inputView.text = CreateUITextView(out var inputText, ref con);
            // Wiring placeholder and textComponent points the input field at the same dummy texts
            // the view holds, so the parsed input baseline reflects them.
            inputField.placeholder = placeholderText;
            inputField.textComponent = inputText;
            
            new InputSyncer(con.textSyncer,con.imageSyncer, null)
                .Sync(Clj.Map(),inputView);
            
            // layout to default data 
            new UnityAdapter().SyncLayout(Clj.Map(
                UIField.EntityType, UIField.TextTypeKeyword
            ), new UnityView
            {
                Comp = textView
            });
            var transform = ((Component)textView).transform;
            // Layout data merges the layout element, layout group (parsed with no
            // ContentSizeFitter) and rect transform maps in that order, later maps overriding
            // shared keys. This is the same order Parser.ParseComponent uses for real nodes, so
            // their entries line up for filtering.
            var data = new Dictionary<Type, object>
            {
                {
                    Type.Layout,
                    ClojureObjectConverter.CastMap(transform.ParseLayoutElement())
                        .cons(transform.ParseLayoutGroup(false))
                        .cons(LayoutParser.ParseRectTransform(transform))
                },
                {Type.Text, UIParser.TextParser.Parse(mesh)},
                {Type.Image, UIParser.ImageParser.Parse(image)},
                {Type.SelectableImage, UIParser.ImageParser.Parse(buttonImage)},
                {Type.Button, UIParser.ButtonParser.Parse(button)},
                {Type.Input, UIParser.InputFieldParser.Parse(inputField)}
            };
            
            // destroy all dummy objects.
            con.gameObjects.ForEach(Object.DestroyImmediate);
            
            return data;
        }

        /// <summary>
        /// Lets a freshly added component add sibling components to its own GameObject, as in
        /// button.AddComponent&lt;ButtonView&gt;().
        /// </summary>
        private static T AddComponent<T>(this Component c)
            where T : Component =>
            c.gameObject.AddComponent<T>();


        /// <summary>
        /// Resource loader for the dummy views. It returns an already-completed task holding a
        /// sprite over Texture2D.whiteTexture with a zero rect and pivot, and a null release
        /// action.
        /// </summary>
        private static System.Threading.Tasks.Task<(object, System.Action)> ResourceProvider(
            string domain,
            string id,
            System.Threading.CancellationToken cancelToken) =>
            System.Threading.Tasks.Task
                .FromResult<(object, System.Action)>((UnityEngine.Sprite.Create(
                    UnityEngine.Texture2D.whiteTexture,
                    UnityEngine.Rect.zero,
                    UnityEngine.Vector2.zero), default(System.Action)));


        #region utils 

        /// <summary>
        /// Each UI component gets its own new GameObject, recorded in the context so the end of
        /// GenerateDefaultData destroys it.
        /// </summary>
        private static T CreateUiComponent<T>(ref CreationContext context)
            where T : UnityEngine.Component
        {
            var g = new GameObject();
            context.gameObjects.Add(g);
            return g.AddComponent<T>();
        }

        private static TextView CreateUITextView(out TMP_Text t, ref CreationContext context)
        {
            t = CreateUiComponent<TextMeshProUGUI>(ref context);
            var view = t.AddComponent<TextView>();
            view.text = t;
            // Syncing with an empty map gives the text its no-data state before it is parsed.
            context.textSyncer.Sync(Clj.Map(), view);
            return view;
        }

        private static ImageView CreateUIImageView(bool raycastTarget, out Image img, ref CreationContext context)
        {
            img = CreateUiComponent<Image>(ref context);
            var view = img.AddComponent<ImageView>();
            view.image = img;
            // raycastTarget is passed through because it is the one setting that separates the
            // Image and SelectableImage baselines.
            context.imageSyncer.SyncInner(Clj.Map(), view, raycastTarget);
            view.DisposeLoadedResource = null!;
            return view;
        }

        #endregion
    }
}
