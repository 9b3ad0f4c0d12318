/*
 * Gototgoogle opens a fixed store page URL through Application.OpenURL.
 */
using UnityEngine;

public class cliclink : MonoBehaviour
{
    public void Gototgoogle()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.TelmeTra.CaseSimulatorPUBGG");
    }
}
