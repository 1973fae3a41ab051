// The start: does Unity's part (scenes, frames, input) for the game's scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Runs the game from standard input: Start boots it once, then each line goes through Execute.
    /// Execute turns the line into input, a time step or a text dump from Show. Tap, type and press
    /// end with one Engine.Step, so the next line sees their effects.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Start();
            string line;
            // The loop ends at end of input, or on the first line for which Execute returns false.
            while ((line = Console.ReadLine()) != null)
            {
                if (!Execute(line)) break;
            }
            return 0;
        }

        // Registers the scenes and boots the game as Unity would.
        public static void Start()
        {
            // Scenes are registered before Boot loads the scene named "First". One Step runs
            // before any command is read.
            Engine.Reset();
            Scenes.RegisterAll();
            Engine.Boot(typeof(GameInit).Assembly, "First");
            Engine.Step();
        }

        // One input command; false on quit.
        public static bool Execute(string line)
        {
            // With a count of 3, everything after the second word stays together in parts[2]. For
            // example, "type Name hello world" gives arg "Name" and rest "hello world". A blank
            // line gives no parts.
            var parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return true;
            string arg = parts.Length > 1 ? parts[1] : "";
            string rest = parts.Length > 2 ? parts[2] : "";
            switch (parts[0])
            {
                case "quit": return false;
                // The invariant culture makes "wait 0.5" mean half a second under any locale. A
                // missing number makes arg "", and float.Parse then throws FormatException.
                case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "tap": Tap(arg); break;
                case "type": Type(arg, rest); break;
                // Axis only sets the value. No step follows, so the effect appears at the next
                // wait or step.
                case "axis": Engine.SetAxis(arg, float.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "press": Engine.PressButton(arg); Engine.Step(); break;
                case "show": Engine.Output(Show()); break;
                default: Engine.Output("unknown command: " + parts[0]); break;
            }
            return true;
        }

        // NAME, or NAME#N for the N-th active object of that name.
        public static GameObject FindActive(string name)
        {
            // For example, "Door#2" gives name "Door" and n 2. A leading '#' (hash 0) stays part
            // of the name. For "Door#x", TryParse sets n to 0 and the whole text stays the name;
            // Skip(-1) then skips nothing.
            int n = 1, hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) name = name.Substring(0, hash);
            // Searching Transforms finds objects with no other components. The result is null when
            // fewer than n active objects share the name.
            return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
                .Where(g => g.name == name && g.activeInHierarchy).Skip(n - 1).FirstOrDefault();
        }

        // NGUI's touch: press, release and click on the object.
        public static void Tap(string name)
        {
            var go = FindActive(name);
            // A missing object reports and returns without a step.
            if (go == null) { Engine.Output("no active object " + name); return; }
            var button = go.GetComponent<UIButton>();
            // A disabled UIButton stops the tap before any message is sent.
            if (button != null && !button.enabled) { Engine.Output(name + " is disabled"); return; }
            // The order follows a real touch: press, release, then click. Each SendMessage is
            // followed by the matching UIEventTrigger list. DontRequireReceiver lets objects
            // without handlers pass silently.
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            var trigger = go.GetComponent<UIEventTrigger>();
            if (trigger != null) EventDelegate.Execute(trigger.onPress);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (trigger != null) EventDelegate.Execute(trigger.onRelease);
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            if (trigger != null) EventDelegate.Execute(trigger.onClick);
            if (button != null)
            {
                // Handlers that read UIButton.current see this button during onClick. The field is
                // cleared afterwards.
                UIButton.current = button;
                EventDelegate.Execute(button.onClick);
                UIButton.current = null;
            }
            var toggle = go.GetComponent<UIToggle>();
            if (toggle != null) toggle.value = !toggle.value;
            Engine.Step();
        }

        public static void Type(string name, string text)
        {
            var go = FindActive(name);
            // A missing object and an object without UIInput give the same message.
            var input = go == null ? null : go.GetComponent<UIInput>();
            if (input == null) { Engine.Output("no input " + name); return; }
            // The value is set directly; no key events are sent.
            input.value = text;
            Engine.Step();
        }

        // The screen as text: scenes, labels and characters.
        public static string Show()
        {
            var lines = new List<string>();
            var scenes = new List<string>();
            // Every loaded scene is listed, in SceneManager's index order.
            for (int i = 0; i < SceneManager.sceneCount; i++) scenes.Add(SceneManager.GetSceneAt(i).name);
            lines.Add("scenes: " + string.Join(", ", scenes));
            foreach (var label in Object.FindObjectsOfType<UILabel>())
            {
                // Only enabled labels on active objects with non-empty text appear. Newlines
                // become " / ", so "A\nB" shows as "A / B" on one line.
                if (label.enabled && label.gameObject.activeInHierarchy && !string.IsNullOrEmpty(label.text))
                    lines.Add("label " + label.name + ": " + label.text.Replace("\n", " / "));
            }
            foreach (var text in Object.FindObjectsOfType<UnityEngine.UI.Text>())
            {
                if (text.enabled && text.gameObject.activeInHierarchy && !string.IsNullOrEmpty(text.text))
                    lines.Add("text " + text.name + ": " + text.text.Replace("\n", " / "));
            }
            foreach (var bar in Object.FindObjectsOfType<UIProgressBar>())
            {
                // "0.##" prints at most two decimals: 0.456 gives "0.46", and 1 gives "1".
                if (bar.gameObject.activeInHierarchy) lines.Add(string.Format(CultureInfo.InvariantCulture, "bar {0}: {1:0.##}", bar.name, bar.value));
            }
            foreach (var t in Object.FindObjectsOfType<UIToggle>())
            {
                if (t.gameObject.activeInHierarchy) lines.Add("toggle " + t.name + ": " + (t.value ? "on" : "off"));
            }
            foreach (var item in Object.FindObjectsOfType<AvatarItem>())
            {
                // Only AvatarItems that have a parent are listed, with the parent's name.
                if (item.transform.parent != null) lines.Add("part " + item.name + " on " + item.transform.parent.name);
            }
            var skins = SkinManager.Instance;
            if (skins != null)
                lines.Add("skins " + string.Join(", ", skins.skins.Where(k => k.model != null && k.model.activeSelf).Select(k => k.model.name)));
            foreach (var b in Object.FindObjectsOfType<VikingCrewTools.SpeechbubbleBehaviour>())
                lines.Add("bubble " + (b.objectToFollow != null ? b.objectToFollow.root.name : "") + ": " + b.text);
            foreach (var k in Object.FindObjectsOfType<KeeperAI>())
                lines.Add(string.Format(CultureInfo.InvariantCulture, "keeper {0} at {1}{2}{3}{4}", k.name, k.transform.position,
                    k.isDead ? " down" : "", k.hasMove ? "" : " stopped", k.isMiss ? " caught" : ""));
            foreach (var cut in Object.FindObjectsOfType<Slate.Cutscene>())
                lines.Add(string.Format(CultureInfo.InvariantCulture, "cutscene {0} time {1:0.##}/{2:0.##}{3}", cut.name, cut.currentTime, cut.length, cut.isActive ? " playing" : ""));
            foreach (var c in Object.FindObjectsOfType<Invector.vCharacter>())
            {
                // Inactive characters are skipped. The state is added only when the character is a
                // SimpleAI, and the weapon only when its vMeleeManager has a currentMeleeWeaponRA.
                if (!c.gameObject.activeInHierarchy) continue;
                var ai = c as SimpleAI;
                var melee = c.GetComponent<vMeleeManager>();
                lines.Add(string.Format(CultureInfo.InvariantCulture, "character {0} at {1} health {2}/{3}{4}{5}{6}",
                    c.name, c.transform.position, c.currentHealth, c.maxHealth, c.isDead ? " dead" : "",
                    ai != null ? " state " + ai.currentState : "",
                    melee != null && melee.currentMeleeWeaponRA != null ? " weapon " + melee.currentMeleeWeaponRA.name : ""));
            }
            // The "scenes:" line always comes first, followed by one line per listed item.
            return string.Join("\n", lines);
        }
    }
}
