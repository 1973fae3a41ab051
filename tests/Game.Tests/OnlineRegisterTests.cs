/*
 * Opens the online registration form from the menu and checks what reaches the NCMB store. Open
 * seeds a save, starts the game and taps through to the form. User builds an NCMBObject for a
 * record ID and fetches it, and Saved rereads the save file. The main test fills the fields over
 * two pages, picks the weapon the save owns and submits. It then submits again with a new message
 * to show the same record is overwritten. The other tests check that the form opens with no weapon
 * and that an ID with no stored record gives the failure modal and is kept.
 */
using System.IO;
using NCMB;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class OnlineRegisterTests : GameRun
    {
        /// <summary>
        /// Unlike MenuTests' helper, this one throws when no active object has the name.
        /// </summary>
        static string Text(string name) { return Host.Program.FindActive(name).GetComponent<UILabel>().text; }

        SaveData Saved() { return JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json"))); }

        void Open(SaveData save)
        {
            Save(save);
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap OnlineButton", "wait 1");
        }

        static NCMBObject User(string id)
        {
            var o = new NCMBObject("User") { ObjectId = id };
            o.FetchAsync();
            return o;
        }

        [Fact]
        public void RegisteringSavesTheProfileAndUpdatesTheSameRecordAgain()
        {
            var save = new SaveData();
            // The save owns item 4 in the cloud state; tapping its weapon button later equips
            // GolfClub and stores weaponID 4.
            save.itemData.Add(new BuyItem { itemID = 4, state = ShopItemManager.STATE_CLOUD });
            Open(save);
            Run("type NameInput Alice", "type MessageInput Hi", "tap NextButton", "wait 0.1");
            // After the first page the submit button is still absent; it only appears after the
            // school page.
            Assert.Null(Host.Program.FindActive("SubmitButton"));
            Run("type SchoolInput Sakura", "wait 0.1", "tap NextButton", "wait 0.1", "tap NCMBWeaponButton(Clone)");
            Assert.Equal("GolfClub(Clone)", ObjectManager.Instance.player.meleeManager.currentCollectableRA.name);
            Run("tap SubmitButton", "wait 0.5");
            Assert.Equal("登録が完了しました", Text("ModalLabel"));
            var id = Saved().ncmbID;
            // The stored weaponID reads back as a long, so the expected array uses 4L to match
            // under object equality.
            Assert.Equal(new object[] { "Alice", "Hi", "Sakura", 4L }, new[] { User(id)["name"], User(id)["message"], User(id)["schoolName"], User(id)["weaponID"] });
            Run("tap ModalButton", "wait 1", "tap OnlineButton", "wait 1");
            Assert.Equal("Alice", Host.Program.FindActive("NameInput").GetComponent<UIInput>().value);
            Run("type MessageInput Bye", "tap NextButton", "wait 0.1", "tap SubmitButton", "wait 0.5");
            // A single file under ncmb/User after the second submit shows that the update reused
            // the first record.
            Assert.Single(Directory.GetFiles(Path.Combine(dataDir, "ncmb", "User")));
            Assert.Equal("Bye", User(id)["message"]);
        }

        [Fact]
        public void WithNoWeaponChosenTheFormStillOpens()
        {
            Open(new SaveData { weaponID = -1 });
            Assert.NotNull(Host.Program.FindActive("NameInput"));
        }

        [Fact]
        public void ARecordMissingFromTheStoreShowsTheFailedModal()
        {
            Open(new SaveData { name = "Alice", message = "Hi", schoolName = "Sakura", ncmbID = "gone" });
            Run("tap NextButton", "wait 0.1", "tap SubmitButton", "wait 0.5");
            Assert.Equal("登録に失敗しました", Text("ModalLabel"));
            Assert.NotNull(Host.Program.FindActive("ModalButton"));
            // The failed submit leaves the saved ncmbID unchanged.
            Assert.Equal("gone", Saved().ncmbID);
        }
    }
}
