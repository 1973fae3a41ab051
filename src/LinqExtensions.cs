using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Random picks over sequences, using UnityEngine.Random.
/// </summary>
public static class LinqExtensions
{
    /// <summary>
    /// One element at random, or default when the sequence is empty.
    /// </summary>
    public static T RandomAt<T>(this IEnumerable<T> source)
    {
        IList<T> list = source as IList<T> ?? source.ToList();
        if (list.Count == 0)
        {
            return default(T);
        }
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// A shuffled copy of the array (the array itself is left as it is).
    /// </summary>
    public static T[] Shuffle<T>(this T[] source)
    {
        T[] result = (T[])source.Clone();
        for (int i = result.Length - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T tmp = result[i];
            result[i] = result[j];
            result[j] = tmp;
        }
        return result;
    }
}
