/*
 * Drives an obstacle's repeating motion in one of several modes chosen by duvarHareketi. Start may
 * randomize the cycle length and the scale target. It then records the starting transform, tints
 * the object with a color read from the engelRenkScript on the LevelManager-tagged object, and
 * starts hareketEttir. hareketEttir issues an outward and a return tween call, waits two cycle
 * lengths, then starts itself again. In tamRotation mode it instead sets a flag that Update uses
 * to spin the object. A Player-tagged collider entering the trigger starts that player's
 * fadeAndDied coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class engelScript : MonoBehaviour
{

    public engelScript.hareket duvarHareketi;
    public bool randomScale;
    public Vector3 gidis;
    private Vector3 donusPos;
    private Vector3 donusScale;
    private Vector3 donusRot;

    public bool randomSure;
    /// <summary>
    /// Float range, inclusive at both ends, used for the cycle length when randomSure is set.
    /// </summary>
    public Vector2 randomSureAralik = new Vector2(1.5f, 4f);
    public float hareketSuresi = 3f;
    /// <summary>
    /// Degrees per second about the y axis in tamRotation mode; at 60 frames per second, 150 gives
    /// 2.5 degrees a frame.
    /// </summary>
    public float tamDonusHizi = 150;
    private bool tamDondur;
    private engelRenkScript engelRenkleri;

    public enum hareket
    {
        position,
        scale,
        rotation,
        tamRotation,
        olumDuvari,
        gorunmezDuvar
    }

    // Use this for initialization
    void Start()
    {
        if (randomSure)
            hareketSuresi = Random.Range(randomSureAralik.x, randomSureAralik.y);

        if (randomScale)
        {
            if (duvarHareketi == engelScript.hareket.scale)
            {
                if (gameObject.tag == "CellFloor")
                {

                    // The int overload excludes its upper bound, so zar is 1, 2 or 3 and one
                    // branch below always applies.
                    int zar = Random.Range(1, 4);
                    if (zar == 1)
                    {
                        gidis = new Vector3(.3f, .1f, .3f);
                    }
                    else if (zar == 2)
                    {
                        gidis = new Vector3(.3f, .1f, 1f);
                    }
                    else if (zar == 3)
                    {
                        gidis = new Vector3(1f, .1f, .3f);
                    }
                }
            }
        }

        // These are read after gidis is chosen and are the targets the return tweens go back to.
        donusPos = transform.position;
        donusScale = transform.localScale;
        donusRot = transform.eulerAngles;

        engelRenkleri = GameObject.FindWithTag("LevelManager").GetComponent<engelRenkScript>();

        if (duvarHareketi == engelScript.hareket.position)
        {
            // Position targets are tripled, so a gidis of (1, 0, 2) becomes (3, 0, 6).
            gidis *= 3f;
            gameObject.ColorTo(engelRenkleri.positionColor, 0.1f, 0);
        }
        else if (duvarHareketi == engelScript.hareket.olumDuvari)
        {
            gameObject.ColorTo(engelRenkleri.olumDuvariColor, 0.1f, 0);
            gameObject.tag = "OlumDuvari";
        }
        else if (duvarHareketi == engelScript.hareket.rotation)
        {
            gameObject.ColorTo(engelRenkleri.rotationColor, 0.1f, 0);
        }
        else if (duvarHareketi == engelScript.hareket.scale)
        {
            gameObject.ColorTo(engelRenkleri.scaleColor, 0.1f, 0);
        }
        else if (duvarHareketi == engelScript.hareket.tamRotation)
        {
            gameObject.ColorTo(engelRenkleri.tamRotationColor, 0.1f, 0);
        }
        else if (duvarHareketi == engelScript.hareket.gorunmezDuvar)
        {
            // Stays hidden until duvariGorunurYap turns the renderer back on.
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.tag = "GorunmezDuvar";
        }

        StartCoroutine("hareketEttir");

    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Renderer renderer = GetComponent<Renderer>();
        if (renderer != null)
        {
            // Scaled by 1.01 so the wire box draws just outside the mesh rather than on its faces.
            Gizmos.DrawWireCube(renderer.bounds.center, renderer.bounds.size * 1.01f);
        }
        else
        {
            Gizmos.DrawSphere(transform.position, 3.0f);
        }
    }

    IEnumerator hareketEttir()
    {
        if (duvarHareketi == engelScript.hareket.position)
        {
            gameObject.MoveTo(gidis, hareketSuresi, 0, EaseType.easeOutExpo);
            // The return call passes hareketSuresi in the third argument, where the outward call
            // passes 0.
            gameObject.MoveTo(donusPos, hareketSuresi, hareketSuresi, EaseType.easeOutExpo);


        }
        else if (duvarHareketi == engelScript.hareket.scale)
        {
            gameObject.ScaleTo(gidis, hareketSuresi, 0, EaseType.easeOutExpo);
            gameObject.ScaleTo(donusScale, hareketSuresi, hareketSuresi, EaseType.easeOutExpo);
        }
        else if (duvarHareketi == engelScript.hareket.rotation)
        {
            gameObject.RotateTo(gidis, hareketSuresi, 0, EaseType.easeOutExpo);
            gameObject.RotateTo(donusRot, hareketSuresi, hareketSuresi, EaseType.easeOutExpo);
        }
        else if (duvarHareketi == engelScript.hareket.tamRotation)
        {
            tamDondur = true;
        }

        // Twice the cycle length covers both legs, e.g. 6 seconds at the default 3, before a fresh
        // coroutine starts and this one ends.
        yield return new WaitForSeconds(hareketSuresi * 2);

        StartCoroutine("hareketEttir");
    }

    void Update()
    {
        if (tamDondur)
        {
            transform.Rotate(0, tamDonusHizi * Time.deltaTime, 0);
        }
    }

    public void duvariGorunurYap()
    {
        if (duvarHareketi == engelScript.hareket.gorunmezDuvar)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            gameObject.FadeTo(1, 0.5f, 0);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // The coroutine runs on this obstacle and needs a charController on the colliding
            // Player object.
            StartCoroutine(col.gameObject.GetComponent<charController>().fadeAndDied());
        }
    }
}
