/*
 * Coroutine that fades the object's renderer to transparent over one second, then destroys the
 * object.
 */
using System.Collections;
using UnityEngine;

public class charController : MonoBehaviour
{
    public IEnumerator fadeAndDied()
    {
        gameObject.FadeTo(0, 1, 0);
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
