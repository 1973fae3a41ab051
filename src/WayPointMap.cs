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

        if (selectType == Type.None)
        {
            select = LinqExtensions.RandomAt(dataList);
        }
        else
        {
            select = LinqExtensions.RandomAt(dataList.Where(x => x.pointInfo == selectType));
        }

        return select;
    }
}

public class WayPpointData
{
    public GameObject point;
    public WayPointMap.Type pointInfo;
}
