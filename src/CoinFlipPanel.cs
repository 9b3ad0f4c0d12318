/*
 * On mouse release, passes this panel's WID id, coins and Image to the Coinflip on the main
 * camera, setting its chek only for non-zero coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinFlipPanel : MonoBehaviour
{
    private Coinflip Flip;
    void Start()
    {
        Flip = Camera.main.GetComponent<Coinflip>();
    }

    private void OnMouseUp()
    {
        Flip.itemforSell = gameObject.GetComponent<WID>().id;
        Flip.itemforCoins = gameObject.GetComponent<WID>().coins;
        Flip.CurentImage = gameObject.GetComponent<Image>();
        if(gameObject.GetComponent<WID>().coins != 0)
            Flip.chek = true;
    }
}
