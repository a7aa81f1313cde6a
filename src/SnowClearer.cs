/*
 * A component holding only a game-rule reference and a shovel-full flag.
 */
using UnityEngine;

public class SnowClearer : MonoBehaviour
{
    public CarParkGameRule gameRule;
    public bool shovelFull;
}
