using UnityEngine;

public class JacpotSpeed : MonoBehaviour
{
    public jackpot jack;
    // Update is called once per frame
   void Update()
    {
        // Moves the strip by the speed the jackpot controller sets; at speed 0 it stays still.
        transform.Translate(new Vector2(jack.sped, 0f) * Time.deltaTime);
    }
}
