// The player's commands: show the scene, click a UI object, tap a world object, let game time pass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    // Runs one command line and returns what it prints.
    public static string Run(string line)
    {
        // Empty entries are dropped, so extra spaces are ignored; the exact word counts below turn
        // away extra words, so "click A B" is not a command.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int index = 0;
        float seconds = 0f;
        if (words.Length == 1 && words[0] == "show") return Show();
        if (words.Length == 2 && words[0] == "click") return Act(words[1], 0, false);
        // With two words index stays 0; a third word that is not an integer fails TryParse, and
        // the line falls through to the error text.
        if (words.Length >= 2 && words.Length <= 3 && words[0] == "tap" && (words.Length == 2 || int.TryParse(words[2], out index)))
            return Act(words[1], index, true);
        // The invariant culture makes "0.5" parse under any system language; negative seconds fall
        // through to the error text.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0f)
        {
            Host.Wait(seconds);
            return "";
        }
        return "Not a command: " + line + " (show, click NAME, tap NAME [N], wait SECONDS, quit)";
    }

    static string Act(string name, int index, bool world)
    {
        // Click finds only UI objects (with a RectTransform) and tap only world objects; the name
        // may carry "(Clone)", and index counts matches in show order, so "tap Dress 1" takes the
        // second dress.
        GameObject target = Objects().Select(o => o.go)
            .Where(go => (go.transform is RectTransform) != world && (go.name == name || go.name == name + "(Clone)"))
            .ElementAtOrDefault(index);
        if (target == null) return "Nothing to " + (world ? "tap" : "click") + " named " + name;
        if (world) Host.Tap(target);
        else Host.Click(target);
        return "";
    }

    // Every active object of the scene, with its depth, in the order show prints them.
    public static IEnumerable<(GameObject go, int depth)> Objects()
    {
        // Roots and children are pushed in reverse so they pop in their own order: roots A and B,
        // with A holding A1 and A2, yield A, A1, A2, B at depths 0, 1, 1, 0.
        var stack = new Stack<(GameObject, int)>(SceneManager.GetActiveScene().GetRootGameObjects().Reverse().Select(go => (go, 0)));
        while (stack.Count > 0)
        {
            var (go, depth) = stack.Pop();
            // Skipping here, before any children are pushed, hides an inactive object's whole
            // subtree.
            if (!go.activeInHierarchy) continue;
            yield return (go, depth);
            foreach (Transform child in go.transform.Cast<Transform>().Reverse()) stack.Push((child.gameObject, depth + 1));
        }
    }

    static string Show()
    {
        StringBuilder text = new StringBuilder();
        foreach (var (go, depth) in Objects())
        {
            text.Append(' ', depth * 2).Append(go.name);
            if (!(go.transform is RectTransform))
                text.AppendFormat(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", go.transform.position.x, go.transform.position.y);
            Image image = go.GetComponent<Image>();
            // The SpriteRenderer's sprite wins, then the Image's override sprite, then the Image's
            // own sprite.
            Sprite sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? image?.overrideSprite ?? image?.sprite;
            if (sprite != null) text.Append(" [" + sprite.name + "]");
            RuntimeAnimatorController animation = go.GetComponent<Animator>()?.runtimeAnimatorController;
            if (animation != null) text.Append(" [" + animation.name + "]");
            Text label = go.GetComponent<Text>();
            if (label != null) text.Append(" \"" + label.text.Replace("\n", " ") + "\"");
            Button button = go.GetComponent<Button>();
            // Only a non-interactable Button prints as off; a PressHandler alone always prints as
            // a plain button.
            if (button != null || go.GetComponent<PressHandler>() != null) text.Append(button == null || button.interactable ? " <button>" : " <button, off>");
            text.AppendLine();
        }
        return text.ToString();
    }
}
