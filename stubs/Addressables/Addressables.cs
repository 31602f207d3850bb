// Stand-in for Addressables (UnityEngine.AddressableAssets) and ResourceManager handles: a key loads the object registered under it with Resources.Register; loads finish at once.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    internal sealed class Operation
    {
        public object result;
        public AsyncOperationStatus status;
        public Exception exception;
        public bool valid = true;
        public GameObject instance;
    }

    public struct AsyncOperationHandle<TObject>
    {
        internal readonly Operation op;
        internal AsyncOperationHandle(Operation op) { this.op = op; }

        public TObject Result => op != null && op.result is TObject t ? t : default;
        public AsyncOperationStatus Status => op?.status ?? AsyncOperationStatus.None;
        public Exception OperationException => op?.exception;
        public bool IsDone => op != null;
        public bool IsValid() => op != null && op.valid;

        public Task<TObject> Task => Status == AsyncOperationStatus.Succeeded
            ? System.Threading.Tasks.Task.FromResult(Result)
            : System.Threading.Tasks.Task.FromException<TObject>(OperationException ?? new InvalidOperationException("invalid handle"));

        public TObject WaitForCompletion() => Result;

        // The operation is already over, so handlers run as they are added.
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add => value?.Invoke(this);
            remove { }
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> obj) => new AsyncOperationHandle(obj.op);
    }

    public struct AsyncOperationHandle
    {
        internal readonly Operation op;
        internal AsyncOperationHandle(Operation op) { this.op = op; }
        public object Result => op?.result;
        public AsyncOperationStatus Status => op?.status ?? AsyncOperationStatus.None;
        public Exception OperationException => op?.exception;
        public bool IsDone => op != null;
        public bool IsValid() => op != null && op.valid;
        public Task<object> Task => System.Threading.Tasks.Task.FromResult(Result);
        public object WaitForCompletion() => Result;
        public AsyncOperationHandle<T> Convert<T>() => new AsyncOperationHandle<T>(op);
        public event Action<AsyncOperationHandle> Completed { add => value?.Invoke(this); remove { } }
    }
}

namespace UnityEngine.AddressableAssets
{
    public class InvalidKeyException : Exception
    {
        public object Key { get; }
        public Type Type { get; }
        public InvalidKeyException(object key, Type type) : base($"No Location found for Key={key}, Type={type}") { Key = key; Type = type; }
    }

    public static class Addressables
    {
        static Operation Load(object key, Type type)
        {
            // An AssetReference given as the key loads the asset it refers to.
            if (key is AssetReference reference) key = reference.RuntimeKey;
            var asset = key == null ? null : Resources.Load(key.ToString(), type);
            return asset != null
                ? new Operation { result = asset, status = AsyncOperationStatus.Succeeded }
                : new Operation { status = AsyncOperationStatus.Failed, exception = new InvalidKeyException(key, type) };
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) => new AsyncOperationHandle<TObject>(Load(key, typeof(TObject)));

        /// <summary>
        /// The trackHandle argument is ignored in this stub, while in Addressables it decides
        /// whether ReleaseInstance(GameObject) can later find the handle that made the instance.
        /// </summary>
        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent = null, bool instantiateInWorldSpace = false, bool trackHandle = true)
        {
            var op = Load(key, typeof(GameObject));
            if (op.status == AsyncOperationStatus.Succeeded)
            {
                op.instance = Object.Instantiate((GameObject)op.result, parent, instantiateInWorldSpace);
                op.result = op.instance;
            }
            return new AsyncOperationHandle<GameObject>(op);
        }

        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Vector3 position, Quaternion rotation, Transform parent = null, bool trackHandle = true)
        {
            var handle = InstantiateAsync(key, parent, true, trackHandle);
            if (handle.Result != null) handle.Result.transform.SetPositionAndRotation(position, rotation);
            return handle;
        }

        /// <summary>
        /// Releasing by asset object does nothing in this stub, unlike Addressables, which releases
        /// the handle that loaded that object.
        /// </summary>
        public static void Release<TObject>(TObject obj) { }
        /// <summary>
        /// Releasing a handle here only marks it invalid and unloads nothing, whereas Addressables
        /// also lowers the asset's reference count and unloads it when that reaches zero.
        /// </summary>
        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) { if (handle.op != null) handle.op.valid = false; }
        public static void Release(AsyncOperationHandle handle) { if (handle.op != null) handle.op.valid = false; }

        /// <summary>
        /// This stub destroys any live GameObject and returns true, while Addressables returns
        /// false for an object it did not instantiate.
        /// </summary>
        public static bool ReleaseInstance(GameObject instance)
        {
            if (instance == null) return false;
            Object.Destroy(instance);
            return true;
        }

        public static bool ReleaseInstance(AsyncOperationHandle handle)
        {
            if (handle.op == null) return false;
            handle.op.valid = false;
            if (handle.op.instance != null) Object.Destroy(handle.op.instance);
            return true;
        }

        public static bool ReleaseInstance(AsyncOperationHandle<GameObject> handle) => ReleaseInstance((AsyncOperationHandle)handle);
    }

    [Serializable]
    public class AssetReference
    {
        [SerializeField] string m_AssetGUID = "";
        [SerializeField] string m_SubObjectName;
        AsyncOperationHandle m_Operation;

        public AssetReference() { }
        public AssetReference(string guid) { m_AssetGUID = guid; }

        /// <summary>
        /// The sub-object name never becomes part of the key in this stub, whereas Addressables'
        /// AssetReference appends it in brackets after the GUID when it is set.
        /// </summary>
        public virtual object RuntimeKey => m_AssetGUID ?? "";
        public virtual string AssetGUID => m_AssetGUID;
        public virtual Object Asset => m_Operation.Result as Object;
        public bool IsDone => m_Operation.IsDone;
        public bool IsValid() => m_Operation.IsValid();

        public virtual AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            var handle = Addressables.LoadAssetAsync<TObject>(RuntimeKey);
            m_Operation = handle;
            return handle;
        }

        public virtual AsyncOperationHandle<GameObject> InstantiateAsync(Transform parent = null, bool instantiateInWorldSpace = false) =>
            Addressables.InstantiateAsync(RuntimeKey, parent, instantiateInWorldSpace);
        public virtual AsyncOperationHandle<GameObject> InstantiateAsync(Vector3 position, Quaternion rotation, Transform parent = null) =>
            Addressables.InstantiateAsync(RuntimeKey, position, rotation, parent);

        public virtual void ReleaseInstance(GameObject obj) => Addressables.ReleaseInstance(obj);
        public override string ToString() => "[" + m_AssetGUID + "]";
    }

    [Serializable] public class AssetReferenceT<TObject> : AssetReference where TObject : Object
    {
        public AssetReferenceT(string guid) : base(guid) { }
        public virtual AsyncOperationHandle<TObject> LoadAssetAsync() => LoadAssetAsync<TObject>();
    }

    [Serializable] public class AssetReferenceGameObject : AssetReferenceT<GameObject> { public AssetReferenceGameObject(string guid) : base(guid) { } }
    [Serializable] public class AssetReferenceSprite : AssetReferenceT<Sprite> { public AssetReferenceSprite(string guid) : base(guid) { } }
    [Serializable] public class AssetReferenceTexture2D : AssetReferenceT<Texture2D> { public AssetReferenceTexture2D(string guid) : base(guid) { } }

    [Serializable]
    public class AssetLabelReference
    {
        public string labelString { get; set; }
        public object RuntimeKey => labelString;
    }
}
