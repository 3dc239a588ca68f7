/*
 * Plays level 1 with extra hitch, unhitch, forklift or crane pieces added to its scene, then
 * drives the car into bays and checks trailer coupling, loading, camera views and the mission
 * target list. Play registers a Level/Level1 asset built by Scenes.Level with the extra steps
 * before StartLevel, so the pieces exist when the ingame scene loads. The pieces are later found
 * with FindObjectOfType because the build steps only receive the level's root transform. The last
 * four tests build cargo boxes, container areas, joints and supports directly and drive them with
 * Host time.
 */
using System;
using JointItems;
using UnityEngine;
using Xunit;

public class TrailerForkliftCraneTests : GameTest
{
    // Plays level 1 with the steps that extra adds, until the car is placed.
    static CarParkGameRule Play(Action<Transform> extra)
    {
        // Must run before StartLevel, which loads the level asset; the next test's GameTest
        // constructor resets the host.
        Host.Asset("Level/Level1", Scenes.Level(1, extra));
        return StartLevel();
    }

    /// <summary>
    /// Returns null when no such object exists; each level here builds at most one of each type.
    /// </summary>
    static T Live<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    // The car parks in the bay for the bay's time.
    static void Park(Component bay)
    {
        Scenes.DriveTo(bay.transform);
        Host.Run(2.1f);
    }

    /// <summary>
    /// The 1000-frame cap ends the loop even if the node never finishes, and the assertions that
    /// follow then fail.
    /// </summary>
    static void RunWhile(MissionNode node)
    {
        for (int i = 0; i < 1000 && node.isActive; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>
    /// ContainOK adds 1 and FreshAreaContainArea adds 10, so one total carries both counts: 12
    /// means two ContainOK and one area post.
    /// </summary>
    class Listener : MonoBehaviour
    {
        public int got;
        void ContainOK() { got++; }
        void FreshAreaContainArea() { got += 10; }
    }

    [Fact]
    public void ParkingInTheHitchBayHitchesTheTrailer()
    {
        // The hitch bay at z 20 is tied to a trailer at x 20; isHadItem gives the trailer one
        // shown item child before parking.
        CarParkGameRule rule = Play(t => Scenes.Hitch(t, new Vector3(0, 0, 20), Scenes.Trailer(t, new Vector3(20, 0, 0))).isHadItem = true);
        GetBodyNode node = Live<GetBodyNode>();
        Trailer trailer = Live<Trailer>();
        Assert.True(node.parkAre.gameObject.activeSelf && rule.ingameMission.mainTarget.Contains(node.transform));
        Assert.Equal(1, trailer.itemsShow.transform.childCount);
        Park(node.parkAre);
        PartyBus car = rule.userCar.GetComponent<PartyBus>();
        Assert.Same(trailer.gameObject, car.nowConnetBody);
        Assert.Same(car.GetComponent<Rigidbody>(), trailer.GetComponent<CharacterJoint>().connectedBody);
        Assert.False(node.isActive || node.parkAre.gameObject.activeSelf);
        Assert.Equal("CarBack2", rule.followCamera.nowFollowData.name);
        // Right after coupling the node is still a main target and leaves the list only within the
        // next 0.5 s.
        Assert.Contains(node.transform, rule.ingameMission.mainTarget);
        Host.Run(0.5f);
        Assert.DoesNotContain(node.transform, rule.ingameMission.mainTarget);
    }

    [Fact]
    public void ParkingTheTrailerInTheUnhitchBayLetsItGo()
    {
        CarParkGameRule rule = Play(t =>
        {
            // autoConnect couples the trailer at the start, so the car arrives at the unhitch bay
            // already pulling it.
            Scenes.Hitch(t, new Vector3(0, 0, 20), Scenes.Trailer(t, new Vector3(20, 0, 0))).autoConnect = true;
            Scenes.Unhitch(t, new Vector3(0, 0, 60));
        });
        Trailer trailer = Live<Trailer>();
        PartyBus car = rule.userCar.GetComponent<PartyBus>();
        Assert.Same(trailer.gameObject, car.nowConnetBody);
        UnlockBodyNode node = Live<UnlockBodyNode>();
        Park(node.parckAre);
        Assert.Null(trailer.GetComponent<CharacterJoint>().connectedBody);
        Assert.True(trailer.GetComponent<Rigidbody>().isKinematic);
        Assert.False(trailer.backRunLight.activeSelf || trailer.rightBackLight.activeSelf || trailer.leftBackLight.activeSelf || trailer.breakLight.activeSelf);
        Assert.False(node.isActive || car.nowConnetBody);
        Assert.Equal("CarBack", rule.followCamera.nowFollowData.name);
        Assert.Empty(rule.ingameMission.mainTarget);
    }

    [Fact]
    public void WithNoTrailerTheUnhitchBayMustBeParkedAgain()
    {
        // With nothing to release, parking leaves the bay open, keeps it a main target and shows
        // the "parkInfo" tween.
        CarParkGameRule rule = Play(t => Scenes.Unhitch(t, new Vector3(0, 0, 60)));
        UnlockBodyNode node = Live<UnlockBodyNode>();
        Park(node.parckAre);
        Assert.True(node.isActive && node.parckAre.gameObject.activeSelf && rule.ingameMission.mainTarget.Contains(node.transform));
        Assert.True(UITween.all.Find(u => u && u.tweenName == "parkInfo").gameObject.activeSelf);

        // The car's reset takes it out of the bay before the bay has filled again.
        rule.ResetCarPosition();
        Host.Run(1);
        Assert.True(node.isActive && !node.parckAre.succeed);
    }

    [Fact]
    public void TheForkliftLoadsTheCar()
    {
        // After one frame the forklift has a random item parented to its holder and a two-point
        // path.
        CarParkGameRule rule = Play(t => Scenes.Forklift(t, new Vector3(0, 0, 20)));
        ParkCarOnItemNode node = Live<ParkCarOnItemNode>();
        ForkliftAI forklift = node.Npc;
        Host.Frame();
        GameObject item = forklift.randomItem.item;
        Assert.Same(forklift.randomItem.transform, item.transform.parent);
        Assert.Equal(new[] { "Point0", "Point4" }, forklift.path.ConvertAll(p => p.name));
        Park(node.parkArea.transform);
        Assert.False(rule.userCar.canControl);
        // During the 2 s run the forklift has left its start, and the car stays without control
        // until the node ends.
        Host.Run(2);
        Assert.NotEqual(forklift.oldPos, forklift.transform.position);
        RunWhile(node);
        Assert.True(rule.userCar.canControl);
        // At the end the item sits at zero under the car's ItemPosition, the forklift is back at
        // oldPos and the park area is hidden.
        Assert.Same(rule.userCar.transform.Find("ItemPosition"), item.transform.parent);
        Assert.Equal(Vector3.zero, item.transform.localPosition);
        Assert.Equal(forklift.oldPos, forklift.transform.position);
        Assert.False(node.parkArea.activeSelf);
    }

    [Fact]
    public void TheCraneLoadsTheTrailer()
    {
        CarParkGameRule rule = Play(t =>
        {
            // The trailer at z 12 receives the load; the crane's bay is at z 20.
            Scenes.Trailer(t, new Vector3(0, 0, 12));
            Scenes.Crane(t, new Vector3(0, 0, 20));
        });
        CranOnItemNode node = Live<CranOnItemNode>();
        CranControlAI crane = Live<CranControlAI>();
        Trailer trailer = Live<Trailer>();
        GameObject item = crane.items.item;
        Park(node.parkArea.transform);
        Assert.False(rule.userCar.canControl);
        // After 4 s the camera follows the crane and the item hangs from the disc; once the node
        // ends, the item sits under the trailer's itemsShow without its MeshRenderer.
        Host.Run(4);
        Assert.Equal("AICamera", rule.followCamera.nowFollowData.name);
        Assert.Same(crane.disc, item.transform.parent);
        RunWhile(node);
        Assert.True(rule.userCar.canControl);
        Assert.Same(trailer.itemsShow.transform, item.transform.parent);
        Assert.Null(item.GetComponent<MeshRenderer>());
        Host.Run(3);
        Assert.Equal("CarBack2", rule.followCamera.nowFollowData.name);
        Assert.Equal(90, crane.craneBaseRoot.GetCurrentValue(), 3);
    }

    [Fact]
    public void CargoBoxesAndTheirAreas()
    {
        Listener rack = Scenes.Add<Listener>("Rack");
        CargoBox box = Scenes.Add<CargoBox>("Cargo", rack.transform);
        Collider limit = Scenes.Box("Limit", null, Vector3.zero, Vector3.one);
        limit.enabled = false;
        box.triggerCombos = box.gameObject.AddComponent<CraneLimitTriggerCombos>();
        box.triggerCombos.triggers = new[] { limit };
        box.teachAnimObj = Scenes.Obj("Teach", box.transform);
        box.gameObject.AddComponent<Rigidbody>();
        ContainerArea area = Scenes.Add<ContainerArea>("Area", rack.transform);
        area.container = Scenes.Obj("Container", area.transform);
        area.container.transform.position = new Vector3(1, 0, 2);
        area.goodsPrefab = Host.Prefab("Crate");
        area.view = Scenes.Obj("View", area.transform);
        NotificationCenter.DefaultCenter.AddObserver(rack, "FreshAreaContainArea");
        Host.Frame();
        // The first frame hides the teach object and the container and spawns a Crate where the
        // container stands, at (1, 0, 2).
        Assert.False(box.teachAnimObj.activeSelf || area.container.activeSelf);
        Assert.Equal(new Vector3(1, 0, 2), GameObject.Find("Crate(Clone)").transform.position);
        NotificationCenter.DefaultCenter.PostNotification(null, "StartAnim");
        Assert.True(box.teachAnimObj.activeSelf);
        box.SetNotAlone();
        Assert.False(box.isAlone || box.teachAnimObj.activeSelf);
        // Reset detaches the box and turns its limit trigger on; its Rigidbody is removed between
        // 1.9 s and 2.1 s later.
        box.Reset();
        Assert.Null(box.transform.parent);
        Assert.True(box.isAlone && limit.enabled);
        Host.Run(1.9f);
        Assert.NotNull(box.GetComponent<Rigidbody>());
        Host.Run(0.2f);
        Assert.Null(box.GetComponent<Rigidbody>());
        area.SetFull(box);
        Assert.False(area.isEmpty || area.view.activeSelf);
        Assert.Equal(1, rack.got);
        // Outside crane mode, Reset keeps the current box; in crane mode, Reset empties the area
        // and shows its view again.
        area.Reset();
        Assert.Same(box, area.currentCargoBox);
        area.isCraneMode = true;
        area.SetFull(box);
        Assert.Equal(12, rack.got);
        area.Reset();
        Assert.True(area.isEmpty && area.view.activeSelf);
        // The goods sit at (0.5, 0, 10), inside the 2-unit box at z 10, so the trigger takes them
        // as its child at local zero.
        FixItemTrigger fix = Scenes.Box("Fix", null, new Vector3(0, 0, 10), Vector3.one * 2).gameObject.AddComponent<FixItemTrigger>();
        Transform goods = Scenes.Obj("Goods").transform;
        Scenes.Box("fixcube", goods, Vector3.zero, Vector3.one, false);
        goods.position = new Vector3(0.5f, 0, 10);
        Host.Frame();
        Assert.Same(fix.transform, goods.parent);
        Assert.Equal(Vector3.zero, goods.localPosition);
    }

    [Fact]
    public void JointsMoveToTheirTargetOrALimit()
    {
        MoveLocalItem fork = Scenes.Add<MoveLocalItem>("Fork");
        fork.actionLimit = new Vector2(0, 10);
        fork.actionSpeed = 5;
        fork.transform.localPosition = new Vector3(0, 0, 2);
        RotateLocalItem turn = Scenes.Add<RotateLocalItem>("Turn");
        turn.actionAxis = Vector3.up;
        turn.actionSpeed = 100;
        turn.actionCurrentValue = new Vector3(0, 350, 0);
        Host.Frame();
        // The fork moves at 5 units per second from z 2 toward 6: after 0.4 s it reads 2 + 5 × 0.4
        // = 4, then stops at 6.
        fork.SetTargetValue(6, false);
        // The turn starts at 350 and goes up through 360, so it reads 10 after 0.4 s.
        turn.SetActionDirection(1, 10);
        Host.Run(0.4f);
        Assert.Equal(4, fork.transform.localPosition.z, 3);
        Assert.Equal(10, turn.GetCurrentValue(), 3);
        Host.Run(1);
        Assert.Equal(6, fork.transform.localPosition.z, 3);
        // A target of 20 lies past the 0..10 limit, so the fork stops at 10; the turn going down
        // stops at its lower limit 0, and both directions are 0 at rest.
        fork.SetTargetValue(20, false);
        turn.actionLimit = new Vector2(0, 180);
        turn.SetActionDirection(-1, 100);
        Host.Run(1);
        Assert.Equal(10, fork.transform.localPosition.z, 3);
        Assert.Equal(0, turn.GetCurrentValue(), 3);
        Assert.Equal(0, fork.actionDirection + turn.actionDirection);
    }

    [Fact]
    public void SupportsFaceTheirTargetAndCablesStretchToIt()
    {
        Transform arm = Scenes.Obj("Arm").transform;
        TowardSupportItem piston = Scenes.Add<TowardSupportItem>("PistonRoot", arm);
        Transform target = Scenes.Obj("PistonTarget", arm).transform;
        target.localPosition = new Vector3(6, 0, 0);
        // Reset links the piston to the PistonTarget sibling under the same arm.
        piston.Reset();
        Assert.Same(target, piston.targetConnect);
        ScaleLocalItem cable = piston.gameObject.AddComponent<ScaleLocalItem>();
        cable.targetConnect = target;
        cable.unitLength = 2;
        Host.Frame();
        // The target is at local (6, 0, 0), so the piston faces +x and the target takes the
        // piston's rotation.
        Assert.Equal(Vector3.right, piston.transform.forward);
        Assert.Equal(piston.transform.rotation, target.rotation);
        cable.FreshItem();
        cable.FreshItem();
        // The cable's z scale is the distance over unitLength: 6 / 2 = 3, the same after a second
        // FreshItem.
        Assert.Equal(3, cable.transform.localScale.z, 3);
    }
}
