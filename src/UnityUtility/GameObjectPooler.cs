/*
 * Keeps a first-in, first-out queue of instances of one prefab, each parented under the pooler's
 * GameObject. Awake pre-fills the queue. A get takes from the front and first creates one more
 * instance when the queue is empty, and returned objects go to the back. The two flags control
 * whether objects are deactivated on entering the queue and activated on leaving it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityUtility
{
    /// <summary>
    /// Does not support pooling of instances of objects that have been destroyed elsewhere.
    /// </summary>
    public class GameObjectPooler : MonoBehaviour
    {
        [SerializeField]
        private GameObject prefab;
        [SerializeField]
        private int initialInstantiateAmount;
        [SerializeField]
        private bool setInactiveOnReturn;
        [SerializeField]
        private bool setActiveOnGet;

        /// <summary>
        /// Holds only idle instances; an object that has been handed out is not tracked until it is
        /// returned.
        /// </summary>
        private Queue<GameObject> pool;

        private void Awake()
        {
            pool = new Queue<GameObject>();

            for (var i = 0; i < initialInstantiateAmount; i++)
            {
                GenerateNewObject();
            }
        }

        public T GetPooledObjectAs<T>() where T : Component
        {
            return GetPooledObject().GetComponent<T>();
        }

        public GameObject GetPooledObject()
        {
            var obj = GetObjectFromPool();
            if (setActiveOnGet == true)
            {
                obj.SetActive(true);
            }

            return obj;
        }

        public void ReturnObjectToPool(Component obj)
        {
            PlaceObjectIntoPool(obj.gameObject);
        }

        private GameObject GetObjectFromPool()
        {
            if (pool.Count == 0)
            {
                // An empty pool grows by exactly one instance, which the next line dequeues at
                // once.
                GenerateNewObject();
            }

            return pool.Dequeue();
        }

        private void GenerateNewObject()
        {
            var generated = prefab.Instantiate<GameObject>();
            PlaceObjectIntoPool(generated);
        }

        private void PlaceObjectIntoPool(GameObject obj)
        {
            if (setInactiveOnReturn == true)
            {
                obj.SetActive(false);
            }
            pool.Enqueue(obj);
            // The object is reparented on every return, so one moved elsewhere while in use comes
            // back under the pooler.
            obj.transform.parent = this.gameObject.transform;
        }
    }
}
