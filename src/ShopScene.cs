/*
 * Runs a shop pop-up: it sets the shared VB.Init.IsPopUp flag while open, turns key buttons into
 * purchases, and closes itself on the back button or Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScene : MonoBehaviour {

    void Start () {
        VB.Init.IsPopUp = true;
    }

    void Update () {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            OnClick((int)buttons.back);
        }
    }

    public void OnClick(int i) {
        BGMController.Init.PlayBtnClick();
        switch(i) {
            case (int)buttons.key1: case (int)buttons.key2: case (int)buttons.key3: case (int)buttons.key4: case (int)buttons.key5: case (int)buttons.key6:
            // The button value is also the index into IAPHelper.EnergyID, so each key enum value
            // must match its product's position in that array.
            IAPHelper.Init.Buy(IAPHelper.EnergyID[i]);
            break;
            case (int)buttons.back:
            VB.Init.IsPopUp = false;
            Destroy(gameObject);
            break;
            default:
            break;
        }
    }
}
