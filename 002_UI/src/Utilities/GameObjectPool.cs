/*
 * Generic base class for keyed pools of MonoBehaviour components. Subclasses supply Create, which
 * builds an object for a key that has none pooled, and PreReturn, which gives the key of a
 * returned object. Get pops a pooled object for the key or calls Create. The static Return hands
 * objects to the live BaseInstance, which deactivates them, stacks them under their key and
 * reparents them under itself at the local origin. Static members belong to each closed generic
 * type, so each key and component pairing has its own instance and its own pool.
 */
using System.Collections.Generic;
using GameConsts;
using UnityEngine;

namespace Utilities
{
    public abstract class GameObjectPool<T_KEY, T_OBJ> : MonoBehaviour where T_OBJ : UnityEngine.MonoBehaviour
    {
        protected abstract T_OBJ Create(T_KEY key, Transform newParent = null, bool worldPositionStays = false);
        protected abstract T_KEY PreReturn(T_OBJ obj);
        /// <summary>
        /// 1. ObjectPool 設置成Monobehavour是為了可以在同一個地方管理所有GameObject抑留池。
        /// 2. ObjectPool 是Scene層級的物件。如果一個scene有多個ObjectPool，就將他們刪掉。
        /// </summary>
        protected static GameObjectPool<T_KEY, T_OBJ> BaseInstance { get; set; }

        public static bool IsAlive => BaseInstance;

        private void Awake()
        {
            // Only a duplicate in the same scene destroys itself.
            if (BaseInstance && BaseInstance.gameObject != gameObject && BaseInstance.gameObject.scene == gameObject.scene)
            {
                Destroy(gameObject);
                return;
            }

            // A pool of the scene going out gives way to the new scene's pool, and its pooled objects with it.
            if (BaseInstance) _objects.Clear();
            BaseInstance = this;
            // The pool object is kept inactive, so pooled children under it stay hidden.
            gameObject.SetActive(false);
        }
        protected virtual void OnDestroy()
        {
            if (BaseInstance.gameObject == gameObject)
            {
                BaseInstance = null;
                // the pooled objects are its children and go with it
                _objects.Clear();
            }
        }
        /// <summary>
        /// 從此抑留池中獲得一個GameObject
        /// </summary>
        public T_OBJ Get(T_KEY key, Transform newParent = null, bool worldPositionStays = false)
        {
            T_OBJ obj;

            if (_objects.ContainsKey(key) && _objects[key].Count > 0)
            {
                obj = _objects[key].Pop();

                if (newParent)
                {
                    obj.transform.SetParent(newParent, worldPositionStays);
                }
                else
                {
                    obj.gameObject.SetActive(true);
                }
            }
            else
            {
                obj = Create(key, newParent, worldPositionStays);

                // 不盡然會用完請一定要歸還，但如果本來物件為無效物件，應該也不需要deactive了吧。
                if (obj != null && newParent)
                {
                    obj.gameObject.SetActive(false);
                }
            }
            return obj;
        }
        /// <summary>
        /// 把object回收至ObjectCache
        /// </summary>
        public static void Return(T_OBJ obj)
        {
            if (obj == null || !obj.gameObject)
            {
                return;
            }

            if (BaseInstance == null)
            {
                Destroy(obj.gameObject);
                return;
            }

            BaseInstance.ReturnObj(obj);
        }

        protected virtual void ReturnObj(T_OBJ obj)
        {
            obj.gameObject.SetActive(false);

            // PreReturn runs after deactivation and before stacking, so a subclass can reset the
            // object and name its key. Objects sit on a stack and the most recently returned one
            // is reused first.
            var key = PreReturn(obj);

            if (!_objects.ContainsKey(key))
            {
                _objects[key] = new Stack<T_OBJ>();
            }
            _objects[key].Push(obj);

            OptimizationValue.AddObjCacheCount(obj.name, "PrefabAsset", "return", true);
            obj.transform.SetParent(BaseInstance.transform, false);
            // The local position is reset to zero so a reused object does not keep its previous
            // offset under the pool.
            obj.transform.localPosition = Vector3.zero;
        }

        protected static Dictionary<T_KEY, Stack<T_OBJ>> _objects = new Dictionary<T_KEY, Stack<T_OBJ>>();
    }

}
