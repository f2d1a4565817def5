// The scenes that the start builds: only the objects that the scripts need, their fields set as the inspector
// would, with blank placeholder textures, clips and sounds.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public static readonly Dictionary<string, Action> all = new() {
        ["escena00menu"] = Menu,
    };

    static void Menu() {
        GameObject menu = Thing("MenuPrinc");
        Speaker(menu);
        Placeholders(menu.AddComponent<MenuPrinc>(), "img", "img1", "img2", "img3", "img4", "snd1", "snd2");
        Thing("GeneralVar").AddComponent<GeneralVar>();
    }

    /// <summary>An object at z on the play plane; a prefab is kept out of the scene.</summary>
    static GameObject Thing(string name, string tag = "Untagged", float z = 0, bool inScene = true) {
        GameObject thing = new GameObject(name, inScene) { tag = tag };
        thing.transform.position = new Vector3(0, 0, z);
        return thing;
    }

    /// <summary>An AudioSource holding a short placeholder clip.</summary>
    static AudioSource Speaker(GameObject thing) {
        AudioSource speaker = thing.AddComponent<AudioSource>();
        speaker.clip = new AudioClip { name = "clip", length = 0.1f };
        return speaker;
    }

    /// <summary>Sets each named field to a placeholder of its type (texture, skin or sound) with the field's name.</summary>
    static void Placeholders(MonoBehaviour script, params string[] fields) {
        foreach (string field in fields) {
            FieldInfo info = script.GetType().GetField(field);
            UnityEngine.Object placeholder = (UnityEngine.Object) Activator.CreateInstance(info.FieldType);
            placeholder.name = field;
            info.SetValue(script, placeholder);
        }
    }
}
