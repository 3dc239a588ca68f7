// The host's part for the trailer, forklift and crane steps: their nodes and machines as the level
// prefabs would hold them, added to a level through Scenes.Level(n, extra).
using System.Collections.Generic;
using JointItems;
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes
{
    // A step node of the level; the level's start point leads to the first one, each leads to the next.
    static T Step<T>(string name, Transform level, Vector3 position) where T : MissionNode
    {
        T node = Node<T>(name, level);
        node.transform.position = position;
        MissionNode start = level.GetChild(0).GetComponent<MissionNode>();
        if (start.jumpType == MissionNode.JumpType.NEXT)
        {
            start.jumpType = MissionNode.JumpType.JUMP;
            start.JumpTo = node.transform.GetSiblingIndex();
        }
        return node;
    }

    // A bay that the node shows when it starts, posting message when parked.
    static GameObject StepBay(MissionNode node, string message)
    {
        ParkArea bay = Bay(node.name + "Area", node.transform, node.transform.position);
        bay.ParkCompleteSendMessge = message;
        bay.gameObject.SetActive(false);
        return bay.gameObject;
    }

    // Two goods prefabs, drawn by their own mesh.
    static List<GameObject> Goods()
    {
        List<GameObject> goods = new List<GameObject>();
        foreach (string name in new[] { "Box", "Barrel" })
        {
            goods.Add(Host.Prefab(name, g => { g.AddComponent<MeshFilter>(); g.AddComponent<MeshRenderer>(); }));
        }
        return goods;
    }

    static readonly List<Vector3> GoodsPositions = new List<Vector3> { new Vector3(0, 1, 1), new Vector3(0, 1, -1) };
    static readonly List<Quaternion> GoodsRotations = new List<Quaternion> { Quaternion.identity, Quaternion.Euler(0, 90, 0) };

    // The trailer "Fou": joint, lights, its load rack (ItemsShow) and a random load (RandomItemsShow).
    public static Trailer Trailer(Transform level, Vector3 position)
    {
        Trailer trailer = Add<Trailer>("Fou", level);
        Transform t = trailer.transform;
        t.position = position;
        trailer.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        trailer.gameObject.AddComponent<CharacterJoint>();
        trailer.backRunLight = Obj("BackRunLight", t);
        trailer.rightBackLight = Obj("RightBackLight", t);
        trailer.leftBackLight = Obj("LeftBackLight", t);
        trailer.breakLight = Obj("BreakLight", t);
        trailer.itemsShow = Add<ItemsShow>("Rack", t);
        trailer.itemsShow.localPositions = GoodsPositions;
        trailer.itemsShow.localRotations = GoodsRotations;
        RandomItemsShow load = trailer.gameObject.AddComponent<RandomItemsShow>();
        load.items = Goods();
        load.itemPosition = trailer.itemsShow.transform;
        load.localPositions = GoodsPositions;
        load.localRotations = GoodsRotations;
        return trailer;
    }

    // Hitch: a bay whose "ParkOK" hitches the trailer.
    public static GetBodyNode Hitch(Transform level, Vector3 position, Trailer trailer)
    {
        GetBodyNode node = Step<GetBodyNode>("Hitch", level, position);
        node.parkAre = Bay("HitchArea", node.transform, position);
        node.parkAre.gameObject.AddComponent<TrailerHitch>().trailer = trailer.gameObject;
        return node;
    }

    public static UnlockBodyNode Unhitch(Transform level, Vector3 position)
    {
        UnlockBodyNode node = Step<UnlockBodyNode>("Unhitch", level, position);
        node.parckAre = Bay("UnhitchArea", node.transform, position);
        return node;
    }

    // Forklift loading: the bay; the forklift 10 to the right of it facing it, hidden, with its fork
    // (a model in centimetres, z up) and load; its walk points, 0 and 4 on its side, 2 and 5 beyond.
    public static ParkCarOnItemNode Forklift(Transform level, Vector3 position)
    {
        ParkCarOnItemNode node = Step<ParkCarOnItemNode>("Forklift", level, position);
        node.parkArea = StepBay(node, "setAiCarStart");
        FouAiWalkPoints walk = Add<FouAiWalkPoints>("WalkPoints", node.transform);
        walk.poss = new List<Transform>();
        float[] x = { 3, 3, -3, -3, 7, -7 };
        for (int i = 0; i < 6; i++)
        {
            walk.poss.Add(Obj("Point" + i, walk.transform).transform);
            walk.poss[i].localPosition = new Vector3(x[i], 0, i == 1 || i == 3 ? 3 : 0);
        }
        ForkliftAI ai = node.Npc = Add<ForkliftAI>("ForkliftAI", node.transform);
        ai.transform.localPosition = new Vector3(10, 0, 0);
        ai.transform.localEulerAngles = new Vector3(0, -90, 0);
        ai.speed = 2;
        ai.rigibody = ai.gameObject.AddComponent<Rigidbody>();
        ai.wheels = new List<Transform>();
        ai.path = new List<Transform>();
        Transform mast = Obj("Mast", ai.transform).transform;
        mast.localPosition = new Vector3(0, 0, 1.5f);
        mast.localRotation = Quaternion.Euler(-90, 0, 0);
        mast.localScale = Vector3.one * 0.01f;
        ai.moveitem = Add<MoveLocalItem>("Fork", mast);
        ai.moveitem.transform.localPosition = new Vector3(0, 0, 300);
        ai.randomItem = Add<RandomItem>("Load", ai.transform);
        ai.randomItem.transform.localPosition = new Vector3(0, 3, 2);
        ai.randomItem.items = Goods();
        ai.gameObject.SetActive(false);
        return node;
    }

    // Crane loading: the bay; the crane 8 to the right of it: a turning base, an arm with a hook
    // on a cable that faces it and stretches to it, the goods beside it; its two sequences.
    public static CranOnItemNode Crane(Transform level, Vector3 position)
    {
        CranOnItemNode node = Step<CranOnItemNode>("Crane", level, position);
        node.parkArea = StepBay(node, "startSequenceAction");
        CranControlAI ai = Add<CranControlAI>("CraneAI", node.transform);
        ai.transform.localPosition = new Vector3(8, 0, 0);
        RotateLocalItem turn = ai.craneBaseRoot = Add<RotateLocalItem>("Base", ai.transform);
        turn.actionAxis = Vector3.up;
        turn.actionSpeed = 90;
        turn.actionCurrentValue = new Vector3(0, 90, 0);
        Transform arm = Obj("Arm", turn.transform).transform;
        arm.localPosition = new Vector3(0, 10, 0);
        MoveLocalItem hook = ai.craneConnectItem = Add<MoveLocalItem>("CableTarget", arm);
        hook.transform.localPosition = new Vector3(0.5f, -2, 6);
        hook.actionAxis = Vector3.up;
        hook.actionLimit = new Vector2(-9, 0);
        hook.actionSpeed = 4;
        TowardSupportItem cable = Add<TowardSupportItem>("CableRoot", arm);
        cable.transform.localPosition = new Vector3(0, 0, 6);
        cable.Reset();
        ScaleLocalItem length = cable.gameObject.AddComponent<ScaleLocalItem>();
        length.targetConnect = hook.transform;
        length.unitLength = 1;
        hook.connectedItems.Add(cable);
        hook.connectedItems.Add(length);
        ai.disc = Add<DiscControl>("Disc", hook.transform).transform;
        ai.items = Add<RandomItem>("Goods", ai.transform);
        ai.items.isBig = true;
        ai.items.items = Goods();
        ai.items.localPositions = GoodsPositions;
        ai.items.localRotations = GoodsRotations;
        ai.startSequence = Sequence(ai, (turn, 10, null), (hook, -8, ai.setItemOnCrane), (hook, -2, null), (turn, 180, null), (hook, -6, ai.setItemOnFou));
        ai.endSequence = Sequence(ai, (hook, -2, null), (turn, 90, null));
        return node;
    }

    static JointItemSequenceAction Sequence(Component owner, params (JointItem item, float value, UnityAction reached)[] steps)
    {
        JointItemSequenceAction sequence = owner.gameObject.AddComponent<JointItemSequenceAction>();
        foreach (var s in steps)
        {
            JointItemSequenceAction.Step step = new JointItemSequenceAction.Step { item = s.item, targetValue = s.value };
            if (s.reached != null)
            {
                step.onReached.AddListener(s.reached);
            }
            sequence.steps.Add(step);
        }
        return sequence;
    }
}
