/*
 * Draws the aim preview as a short arc on the LineRenderer tagged Trajectory. Initialize finds
 * that object, allocates the point buffer, and creates the trajectory entity that AimSystem
 * updates. Whenever Execute runs for that entity, it redraws the arc from the object's position,
 * using the stored vector as the launch velocity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;


public class TrajectorySystem : IInitializeSystem, IReactiveSystem
{
    private Vector3[] _segments;
    private LineRenderer _lineRenderer;
    private GameObject _go;
    /// <summary>
    /// The number of arc points; the first point is the launch point itself.
    /// </summary>
    private int _dotsQuantity = 5;
    private float _stepMatOffset = 0.01f;
    private float _shiftX;
    /// <summary>
    /// Every point is drawn on this z plane, whatever the object's own z.
    /// </summary>
    private float _zIndex = -2f;
    const string OFFSET = "_Offset";

    public TriggerOnEvent trigger => CoreMatcher.Trajectory.OnEntityAdded();

    public void Execute(List<Entity> entities)
    {
        foreach (Entity e in entities)
        {
            DisplayTrajectory(e.trajectory.direction);
        }
    }

    public void Initialize()
    {
        _go = GameObject.FindWithTag("Trajectory");
        _lineRenderer = _go.GetComponent<LineRenderer>();
        _segments = new Vector3[_dotsQuantity];
        Pools.core.CreateEntity().AddTrajectory(_go, _lineRenderer, Vector3.zero);
    }

    private void DisplayTrajectory(Vector3 velocity)
    {
        _lineRenderer.enabled = true;
        var pos = _go.transform.position;
        pos.z = _zIndex;

        _segments[0] = pos;

        Vector2 pos2d = pos;
        Vector2 velocityCalc = velocity;
        for (int i = 1; i < _dotsQuantity; i++)
        {
            // Sample times are spaced five fixed steps apart. Each point is start + v t + 0.5 g
            // t², with g = 22 downward to match the projectile gravity in ShootSystem. For
            // example, at t = 0.1 gravity lowers the point by 0.11.
            float t = i * Time.fixedDeltaTime * 5f;
            Vector3 position = (pos2d + velocityCalc * t + 0.5f *
                (-Vector2.up * 22f) * (t * t));

            // Throw the pathfinding dots to our custom Z index plane
            position.z = _zIndex;

            _segments[i] = position;
        }

        _lineRenderer.positionCount = _dotsQuantity;

        for (int i = 0; i < _dotsQuantity; i++)
            _lineRenderer.SetPosition(i, _segments[i]);

        // Adds 0.01 to the material's _Offset on each redraw, so the value keeps growing across
        // updates.
        _shiftX += _stepMatOffset;
        _lineRenderer.material.SetFloat(OFFSET, _shiftX);
    }
}
