/*
 * Holds five public colors named for hareket kinds, each alpha 1 by Color's default.
 */
using UnityEngine;

public class engelRenkScript : MonoBehaviour
{
    public Color positionColor = new(0, 0, 1);
    public Color scaleColor = new(0, 1, 0);
    public Color rotationColor = new(1, 0.5f, 0);
    public Color tamRotationColor = new(0.5f, 0, 1);
    public Color olumDuvariColor = new(1, 0, 0);
}
