/*
 * Pools instances of a single prefab. New objects are instantiated from it and told ExitPool.
 * Freed objects are reparented under the scene context, deactivated, renamed and told EnterPool,
 * and claimed ones are reactivated before ExitPool.
 */
using System;
using IZ.Core.Contexts;
using UnityEngine;
using Zenject;

namespace Lib
{
    public class PrefabObjectPool<TObj> : FreeObjectPool<TObj> where TObj : MonoBehaviour, IPoolablePrefab
    {
        readonly TObj _prefab;

        public override Type ObjectType => typeof(TObj);

        public PrefabObjectPool(IZContext context, TObj prefab) : base(context)
        {
            _prefab = prefab;
        }

        protected override object ClaimFreeObject()
        {
            var obj = (TObj)base.ClaimFreeObject();
            // The base pool can hand back null, and then there is nothing to activate.
            if (obj != null)
            {
                obj.gameObject.SetActive(true);
                obj.ExitPool();
            }

            return obj;
        }

        protected override TObj Create()
        {
            var obj = UnityEngine.Object.Instantiate(_prefab);
            obj.ExitPool();
            return obj;
        }

        public override void FreeObject(object obj)
        {
            // A wrong type throws with both type names; a null obj leaves the first name empty.
            if (obj is not TObj tObj)
                throw new ArgumentException(obj?.GetType().Name + " is not a " + typeof(TObj).Name);

            // Reparenting under the scene context keeps a pooled object in place even when the
            // hierarchy that released it is destroyed.
            tObj.transform.SetParent(TuneUnityApp.Singleton.SceneContext.gameObject.transform);
            tObj.gameObject.SetActive(false);
            // The runtime type name replaces the "(Clone)" name that Instantiate gives.
            tObj.name = obj.GetType().Name;
            tObj.EnterPool();
            base.FreeObject(obj);
        }
    }
}
