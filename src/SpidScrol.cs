/*
 * Moves this object horizontally each frame at cc.sped units per second.
 */
using UnityEngine;

public class SpidScrol : MonoBehaviour
{
    public CaseOpen cc;
    void Update()
    {
        transform.Translate(new Vector2(cc.sped, 0) * Time.deltaTime);
    }
}
