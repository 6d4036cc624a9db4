/*
 * Core component carrying a single string id on its entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class RoundEndComponent : IComponent {
    public string id;
}
