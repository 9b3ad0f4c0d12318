/*
 * Holds an item id and its coin value, which SellPanels reads on click.
 */
using UnityEngine;

public class WID : MonoBehaviour
{
    public int id;
    public double coins;
}
