// Stand-in for the iTween tweening plug-in: no animation; the object is left at its end scale at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Scales from the given size to the one the object has, so it ends as it is.
    public static void ScaleFrom(GameObject target, Hashtable args) { }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
    }
}
