/*
 * Keeps every instance it creates, listed by prefab, and reuses an inactive one before
 * instantiating another. Releasing only deactivates, so pooled objects are not destroyed here and
 * each list only grows. Callers reach the pool through the static instance, which is set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HAS
{
    //弾やエフェクトを使い回すオブジェクトプール
    public class ObjectPool : MonoBehaviour
    {
        public static ObjectPool instance;

        //プレハブごとの生成済みオブジェクト
        Dictionary<GameObject, List<GameObject>> Pool = new Dictionary<GameObject, List<GameObject>>();

        void Awake()
        {
            instance = this;
        }

        //非アクティブなものがあれば再利用し、無ければ生成する
        public GameObject GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            if (!Pool.TryGetValue(prefab, out List<GameObject> list))
            {
                list = new List<GameObject>();
                Pool.Add(prefab, list);
            }

            foreach (GameObject go in list)
            {
                if (!go.activeSelf)
                {
                    go.transform.position = position;
                    go.transform.rotation = rotation;
                    // Position and rotation are set before activation, so OnEnable already sees
                    // the new place.
                    go.SetActive(true);
                    return go;
                }
            }

            GameObject obj = Instantiate(prefab, position, rotation);
            list.Add(obj);
            return obj;
        }

        //プールへ戻す
        public void ReleaseGameObject(GameObject go)
        {
            go.SetActive(false);
        }
    }
}
