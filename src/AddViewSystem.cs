using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Instantiates the prefab named by each new Resource and keeps it as the entity's View; a tank's
/// aim gets the view's animator.
/// </summary>
public class AddViewSystem : IReactiveSystem
{
    public TriggerOnEvent trigger => CoreMatcher.Resource.OnEntityAdded();

    public void Execute(List<Entity> entities)
    {
        foreach (var e in entities)
        {
            GameObject rd = null;
            GameObject rdPrefab = Resources.Load<GameObject>(e.resource.name);

            try
            {
                rd = GameObject.Instantiate(rdPrefab) as GameObject;
            }
            catch (Exception)
            {
                Debug.Log("Cannot instantiate " + e.resource.name);
            }

            if (rd != null)
            {
                e.AddView(rd);
                if (e.hasAim)
                {
                    e.aim.anim = rd.GetComponentInChildren<Animator>();
                }
            }
        }
    }
}
