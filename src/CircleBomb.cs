/*
 * Grows a pooled circle at 3 units a second and, each frame, returns to the pool every
 * Bullet-tagged object within its radius. At 60 fps it reaches 1.5 after about 30 frames and
 * releases itself.
 */
using UnityEngine;

namespace HAS
{
    //ボム：広がる円の中の弾を消す
    public class CircleBomb : MonoBehaviour
    {
        float Radius;

        void OnEnable()
        {
            Radius = 0;
        }

        void Update()
        {
            //0.5秒で半径1.5まで広がる
            Radius += 3f * Time.deltaTime;
            // Scale is the diameter, twice the radius.
            transform.localScale = new Vector3(Radius * 2, Radius * 2, 1);

            foreach (GameObject Bt in GameObject.FindGameObjectsWithTag("Bullet"))
            {
                if (Vector3.Distance(Bt.transform.position, transform.position) <= Radius)
                {
                    ObjectPool.instance.ReleaseGameObject(Bt);
                }
            }

            if (Radius >= 1.5f)
            {
                ObjectPool.instance.ReleaseGameObject(gameObject);
            }
        }
    }
}
