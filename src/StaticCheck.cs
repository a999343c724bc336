/*
 * Static helpers for text, parsing, material assignment and list picking, plus two instance
 * helpers for list copying and random choice.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class StaticCheck : MonoBehaviour
{
    public static StaticCheck instance;

    public static string SetText(string inp)
    {
        if (inp != null)
        {
            return inp;
        }
        else
        {
            return string.Empty;
        }
    }

    public static string ConvertLineEnd(string input)
    {
        // Replaces each '$' with a newline, so "A$B" becomes two lines. A null input throws.
        return input.Replace('$', '\n');
    }

    public static int ParseToInt(string s)
    {
        int outResult = 0;
        // A failed parse leaves 0, so "12a" and null both return 0.
        int.TryParse(s, out outResult);
        return outResult;
    }



    public static void SetTextureList(List<GameObject> meshLists, Material curMat)
    {
        if (meshLists.Count > 0)
        {
            foreach (GameObject obj in meshLists)
            {
                // Assigning to Renderer.material gives each renderer its own instance of curMat.
                obj.GetComponent<Renderer>().material = curMat;
            }
        }
    }
    public void CopyList<T>(List<T> lst, List<T> target)
    {
        List<T> newClone = new List<T>();
        foreach (T item in lst)
        {
            // Each item is deep-copied by a binary round trip through its own memory stream, so
            // every item type must be serializable.
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, item);
                ms.Position = 0;
                newClone.Add((T)bf.Deserialize(ms));
            }
        }
        // target is cleared only after every copy has succeeded. With a null target the copies are
        // discarded.
        if (target != null)
        {
            target.Clear();
            target.AddRange(newClone);
        }
    }

    /// <summary>
    /// source is the same list as lst, so the picked items are removed from the caller's list.
    /// numberSelected must not exceed lst.Count.
    /// </summary>
    public static List<T> SelNInList<T>(int numberSelected, List<T> lst)
    {
        List<T> picked = new List<T>();
        List<T> source = lst;

        for (int i = 0; i < numberSelected; i++)
        {
            // Because items are removed as they are picked, each draw uses the shrunken count.
            // From five items, picking two draws from five and then from four, with no repeats.
            T item = source[UnityEngine.Random.Range(0, lst.Count)];
            picked.Add(item);
            source.Remove(item);
        }

        return picked;
    }

    public T RandomList<T>(List<T> lst)
    {
        // An empty list makes Random.Range(0, 0) return 0, and indexing it throws.
        return lst[UnityEngine.Random.Range(0, lst.Count)];
    }
}
