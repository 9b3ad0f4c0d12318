/*
 * Moves this object horizontally each frame at the roulette's sped, so it slows and stops together
 * with the spin.
 */
using UnityEngine;

public class rouletteSpeed : MonoBehaviour
{
    public roulette roul;
    void Update()
    {
        transform.Translate(new Vector2(roul.sped, 0) * Time.deltaTime);
    }
}
