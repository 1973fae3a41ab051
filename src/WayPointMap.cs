/*
 * Keeps a list of waypoint entries, each a scene object labelled with a place type, and returns a
 * random entry from the whole list or from those of one type.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Linq;

public class WayPointMap : MonoBehaviour
{
    public List<WayPpointData> dataList;

    public enum Type
    {
        None,
        Room,
        Medical,
        Eat,
        Drink,
        Toilet,
        Roof,
        Action
    }

    // Use this for initialization
    void Start()
    {
    }

    public WayPpointData GetRandomData(Type selectType = Type.None) {

        WayPpointData select;

        // Type.None means no filter; any other type restricts the draw to entries whose pointInfo
        // matches it.
        if (selectType == Type.None)
        {
            select = dataList.RandomAt();
        }
        else
        {
            select = dataList.Where(x => x.pointInfo == selectType).RandomAt();
        }

        return select;
    }
}

public class WayPpointData
{
    public GameObject point;
    public WayPointMap.Type pointInfo;
}
