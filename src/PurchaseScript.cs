/*
 * Completion and failure callbacks for the two in-app purchases. Success sets the matching
 * MainManager flag and saves it, grants RandomColorUnlock and enables BulletColorButton99 the
 * first time either item is bought, hides the bought item's button and text, and adds the sold-out
 * marker once both are owned. Every callback moves ButtonFalser back to (50, 50), undoing
 * InShopButton's move to the origin.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HAS
{
    public class PurchaseScript : MonoBehaviour
    {
        
        GameObject ButtonFalser;
        
        void Start()
        {
          	ButtonFalser = GameObject.Find("ButtonFalser");
        }

        public void SpeedUpBuyCompleted()
        {
          	HAS.MainManager.Instance.SpeedUpButtonEnabled = 1;
          	PlayerPrefs.SetInt("SpeedUpButtonEnabled", 1);
          	if(HAS.MainManager.RandomColorUnlock==0)
          	{
          		HAS.MainManager.RandomColorUnlock = 1;
          		PlayerPrefs.SetInt("RondomColorUnlock", 1);
          		// Runs only when this purchase performs the unlock, so buying the second item
          		// leaves the colour button as it is.
          		Button button = GameObject.Find("BulletColorButton99").GetComponent<Button>();
            	button.interactable = true;
          	}
          	// Save writes the flags to storage at once instead of waiting for the application to
          	// quit.
          	PlayerPrefs.Save();

          	StoreButtonReload1();
            ButtonFalser.transform.position = new Vector3(50f, 50f ,0f);
        }

        public void SpeedUpBuyFailed()
        {
          	ButtonFalser.transform.position = new Vector3(50f, 50f ,0f);
        }

        public void QuickSlashBuyCompleted()
        {
          	HAS.MainManager.Instance.QuickSlashButtonEnabled = 1;
          	PlayerPrefs.SetInt("QuickSlashButtonEnabled", 1);
          	if(HAS.MainManager.RandomColorUnlock==0)
          	{
          		HAS.MainManager.RandomColorUnlock = 1;
          		PlayerPrefs.SetInt("RondomColorUnlock", 1);
          		Button button = GameObject.Find("BulletColorButton99").GetComponent<Button>();
            	button.interactable = true;
          	}
          	PlayerPrefs.Save();

          	StoreButtonReload2();
            ButtonFalser.transform.position = new Vector3(50f, 50f ,0f);
        }

        public void QuickSlashBuyFailed()
        {
          	ButtonFalser.transform.position = new Vector3(50f, 50f ,0f);
        }

        /// <summary>
        /// Repeats MenuManager's checks for the speed item only; when both flags are 1 it adds a
        /// SoldOutObject under ShopObject.
        /// </summary>
        void StoreButtonReload1()
        {
        	if(HAS.MainManager.Instance.SpeedUpButtonEnabled == 1)
            {
                GameObject.Find("SpeedUpBuyButton").SetActive(false);
                GameObject.Find("SpeedUpText").SetActive(false);
            }

            if(HAS.MainManager.Instance.QuickSlashButtonEnabled == 1
            && HAS.MainManager.Instance.SpeedUpButtonEnabled == 1)
            {
                GameObject ShopObject = GameObject.Find("ShopObject");
                GameObject TWO
                = Instantiate(Resources.Load("Etc/SoldOutObject"), ShopObject.transform.position, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
                TWO.transform.SetParent(ShopObject.transform);
            }
        }

        /// <summary>
        /// Mirror of StoreButtonReload1 for the quick-slash item, so whichever item is bought
        /// second adds the sold-out marker.
        /// </summary>
        void StoreButtonReload2()
        {
        	if(HAS.MainManager.Instance.QuickSlashButtonEnabled == 1)
            {
                GameObject.Find("QuickSlashBuyButton").SetActive(false);
                GameObject.Find("QuickSlashText").SetActive(false);
            }
            if(HAS.MainManager.Instance.QuickSlashButtonEnabled == 1
            && HAS.MainManager.Instance.SpeedUpButtonEnabled == 1)
            {
                GameObject ShopObject = GameObject.Find("ShopObject");
                GameObject TWO
                = Instantiate(Resources.Load("Etc/SoldOutObject"), ShopObject.transform.position, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
                TWO.transform.SetParent(ShopObject.transform);
            }
        }
    }
}
