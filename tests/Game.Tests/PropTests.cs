/*
 * Plays the free mission and checks three movable props. For each one the player is placed beside
 * it, and EquipRight takes it and then lets it go. A cart picks up the downed body, carries it
 * forward and drops it. Then the player mounts an animal, rides it and dismounts, while the
 * animator's speed integer follows the stick. Last, catching the wandering broom changes the
 * player's movement values, and releasing it changes them again.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PropTests : GameRun
    {
        [Fact]
        public void CartCarriesTheDownedBodyUntilDroppedAndTheAnimalCarriesItsRider()
        {
            Save(new SaveData { tutorialID = 1 });
            Start();
            OpenMission("MissionRowFree");
            Run("wait 6");
            var player = ObjectManager.Instance.player;
            var body = GameObject.Find("DownedBody");
            Assert.Equal("DragBody", body.GetComponentInChildren<HagManager>().tag);

            player.transform.position = new Vector3(-37.5f, 0, 0);
            // Turning left toward the cart after EquipRight puts the body under an object named
            // Load.
            Run("wait 0.2", "press EquipRight", "axis Horizontal -1", "wait 0.3", "axis Horizontal 0");
            Assert.Equal("Load", body.transform.parent.name);
            Run("axis Vertical 1", "wait 0.5", "axis Vertical 0");
            // Half a second of forward input carries the body past z = 2, so it moves with its new
            // parent.
            Assert.True(body.transform.position.z > 2);
            Run("press EquipRight", "wait 0.1");
            Assert.Null(body.transform.parent);

            var animal = GameObject.Find("Animal");
            var anim = animal.GetComponent<Animator>();
            // The speed integer is already 1 before mounting, stays 1 while riding forward and
            // drops to 0 once the stick is released.
            Assert.Equal(1, anim.GetInteger("speed"));
            player.transform.position = new Vector3(-38, 0, 5.5f);
            Run("wait 0.1", "press EquipRight", "axis Vertical 1", "wait 1");
            Assert.True(animal.GetComponent<AnimalVehicle>().isRide);
            // Riding makes the animal a child of the player's transform.
            Assert.Same(player.transform, animal.transform.parent);
            Assert.Equal(1, anim.GetInteger("speed"));
            Assert.True(animal.transform.position.z > 9);
            Run("axis Horizontal 1", "wait 0.1");
            Assert.Equal(1, anim.GetInteger("speed")); // a diagonal push is full speed too
            Run("axis Horizontal 0");
            Run("axis Vertical 0", "wait 0.1");
            Assert.Equal(0, anim.GetInteger("speed"));
            Run("press EquipRight", "wait 0.1");
            Assert.False(animal.GetComponent<AnimalVehicle>().isRide);

            var broom = GameObject.Find("WanderingBroom");
            player.transform.position = broom.transform.position;
            Run("wait 0.1", "press EquipRight", "wait 0.1");
            Assert.Equal(WeaponMoveItem.STATE.CATCH, broom.GetComponent<WeaponMoveItem>().currentState);
            Assert.Equal(8f, player.extraMoveSpeed);
            Assert.Equal(0.1f, player.stopMoveDistance);
            Run("press EquipRight", "wait 0.1");
            // Releasing the broom takes extraMoveSpeed from 8 to 4.5.
            Assert.Equal(4.5f, player.extraMoveSpeed);
        }
    }
}
