/*
 * On click release, copies the clicked slot's WID id, price and Image into the main camera's
 * jackpot, raising jackpot.chek only for a nonzero price.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JackImage : MonoBehaviour
{
    jackpot jack;
    // Start is called before the first frame update
    void Start()
    {
        jack = Camera.main.GetComponent<jackpot>();
    }

    private void OnMouseUp()
    {
        jack.itemforSell = gameObject.GetComponent<WID>().id;
        jack.itemforCoins = gameObject.GetComponent<WID>().coins;
        jack.CurentImage = gameObject.GetComponent<Image>();
        if(gameObject.GetComponent<WID>().coins!=0)
        {
            jack.chek = true;
        }
        
    }
}
