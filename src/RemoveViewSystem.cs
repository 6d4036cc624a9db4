/*
 * Destroys a view's Unity game object when the View component leaves an entity, using the removed
 * component passed to the handler.
 */
using Entitas;
using System;

public class RemoveViewSystem : ISystem, ISetPool {
	public void SetPool (Pool pool)
	{
		pool.GetGroup(CoreMatcher.View).OnEntityRemoved += OnViewRemoved;
	}

	void OnViewRemoved (Group g, Entity e, int index, IComponent c)
	{
		var view = c as ViewComponent;
		if (c != null) {
			UnityEngine.Object.Destroy(view.gameObject);
		}
	}
}
