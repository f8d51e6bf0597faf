/*
 * Shop panel button handlers that move scene objects instead of toggling them: buying moves
 * ButtonFalser to the origin, and closing parks ShopObject at (50, 50).
 */
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class InShopButton : MonoBehaviour
    {
        GameObject ShopObject;
        GameObject ButtonFalser;

        void Start()
        {
            // Both objects are looked up once here, so they must exist and be active in the scene
            // when this component starts.
            ShopObject = GameObject.Find("ShopObject");
            ButtonFalser = GameObject.Find("ButtonFalser");
        }

        public void RestoreButton()
        {
            
        }

        public void SpeedUpBuy()
        {
            // PurchaseScript moves ButtonFalser back to (50, 50) when a purchase completes or
            // fails.
            ButtonFalser.transform.position = new Vector3(0f, 0f ,0f);
        }

        public void QuickSlashBuy()
        {
          	ButtonFalser.transform.position = new Vector3(0f, 0f ,0f);
        }

        public void ShopClosed()
        {
            ShopObject.transform.position = new Vector3(50f, 50f ,0f);
        }
    }
}
