/*
 * On mouse release over this object, copies its WID id and coin value into the Invent component on
 * the main camera. It flags the item for sale only when the coin value is nonzero and the coins
 * panel is not already open.
 */
using UnityEngine;

public class SellPanels : MonoBehaviour
{
    Invent invent;
   
    void Start()
    {
        invent = Camera.main.GetComponent<Invent>();
    }

    private void OnMouseUp()
    {
        if (!invent.CoinsPanel.activeSelf)
        {
            try
            {
                invent.itemforSell = this.gameObject.GetComponent<WID>().id;
                invent.itemCoins = this.gameObject.GetComponent<WID>().coins;
                if (this.gameObject.GetComponent<WID>().coins != 0)
                {
                    Invent.sellItem = true; 
                   
                } 
            }
            catch
            {
            }
            }
        }
}
