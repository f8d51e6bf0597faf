using UnityEngine;

namespace HAS
{
    public class KeyBordInput : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
        
        }

        // Update is called once per frame
        void Update()
        {
        

            if (Input.GetKeyDown("q"))
            {
                var hoge = GameObject.Find("Ren");
                hoge.GetComponent<Ren>().StartCoroutine("SlashEffectStart");
            }
        }
    }
}
