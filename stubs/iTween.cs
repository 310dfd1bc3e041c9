// Stand-in for the iTween tweening library: MoveBy shifts the object at once when its delay is
// over, with no easing. It is not iTween.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveBy(GameObject target, Hashtable args) =>
        target.AddComponent<iTween>().StartCoroutine(Move(target.transform, args));

    // A missing key reads null, which Convert.ToSingle turns into 0.
    static IEnumerator Move(Transform target, Hashtable args)
    {
        yield return new WaitForSeconds(Convert.ToSingle(args["delay"]));
        Vector3 p = target.position;
        target.position = new Vector3(p.x + Convert.ToSingle(args["x"]), p.y + Convert.ToSingle(args["y"]), p.z + Convert.ToSingle(args["z"]));
    }
}
