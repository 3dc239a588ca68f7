// The host's part for the looks and scenery: the road tiles' exit tables that Map loads from
// Resources "RoadMapData/0Road" (a straight tile) and "RoadMapData/90Road" (a corner).
using UnityEngine;

public static partial class Scenes
{
    static void RegisterLook()
    {
        Host.Asset("RoadMapData/0Road", RoadMap("0Road", false));
        Host.Asset("RoadMapData/90Road", RoadMap("90Road", true));
    }

    // Entered heading way i (up, right, down, left: 0, 90, 180, 270 degrees), a straight tile leads
    // on the same way; a corner turns to the right or to the left.
    static GameObject RoadMap(string name, bool corner)
    {
        return Host.Prefab(name, root =>
        {
            Vector2[] ways = { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) };
            MapData[] datas = new MapData[4];
            for (int i = 0; i < 4; i++)
            {
                datas[i] = new MapData { inMap = ways[i] };
                datas[i].outRotate = corner ? new[] { i * 90 + 90f, i * 90 + 270f } : new[] { i * 90f };
                datas[i].outMap = corner ? new[] { ways[(i + 1) % 4], ways[(i + 3) % 4] } : new[] { ways[i] };
            }
            root.AddComponent<Map>().mapDatas = datas;
        });
    }
}
