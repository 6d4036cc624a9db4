/*
 * Keeps a looping layer of drifting clouds. Initialize replaces any existing cloud entities with
 * three large scaled clouds and seven small ones, placed between a half or a third of the
 * orthographic size and the full size in height. Execute slides each cloud along its own right
 * axis until it fully passes the screen edge it is heading for. ResetCloud then moves it back with
 * a fresh height and speed.
 */
using Entitas;
using UnityEngine;

public class CloudsSystem : IExecuteSystem, ISetPool, IInitializeSystem
{
    Pool _pool;
    IMatcher _cloudsMatcher;
    float minPosition;
    float maxPosition;
    float minScale = 1.5f;
    float maxScale = 2.5f;

    float minSpeedBig = 0.1f;
    float maxSpeedBig = 0.3f;

    float minSpeedSmall = 0.8f;
    float maxSpeedSmall = 1.2f;
    float minOffset = 15;
    float maxOffset = 50;
    int bigDensity = 3;
    int smallDensity = 7;    

    /// <summary>
    /// A value of 1 moves clouds along +right and checks the right border; any other value reverses
    /// both.
    /// </summary>
    int direction = 1;    

    public void Initialize()
    {
        CreateClouds();
    }
    public void SetPool(Pool pool)
    {
        _pool = pool;        
        _cloudsMatcher = Matcher.AllOf(new[] { CoreMatcher.Cloud, CoreMatcher.View });
    }
    public void Execute()
    {
        foreach(Entity e in _pool.GetGroup(_cloudsMatcher).GetEntities())
        {
            // Clouds whose view object is gone are skipped for this frame.
            if (e.view.gameObject == null) continue;
            if (IsOutOfBounds(e.view.gameObject))
            {
                ResetCloud(e);
            } else
            {
                Vector3 dir = e.view.gameObject.transform.right * ((direction == 1) ? direction : -1);
                e.view.gameObject.transform.position += dir * e.cloud.speed * Time.deltaTime;
            }
        }
    }
    bool IsOutOfBounds(GameObject target)
    {
        // The z offset to the camera is passed as viewport depth, so ViewportToWorldPoint returns
        // the world x of the screen edge at the cloud's plane. A cloud counts as out once its
        // whole sprite width is past that edge.
        float distance = (target.transform.position - Camera.main.transform.position).z;
        Vector3 size = target.GetComponent<SpriteRenderer>().bounds.size;
        if (direction == 1)
        {
            float rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, distance)).x;
            if (target.transform.position.x - (size.x / 2) > rightBorder)
            {
                return true;
            }
        } else
        {
            float leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, distance)).x;
            if (target.transform.position.x + (size.x / 2) < leftBorder)
            {
                return true;
            }
        }
        
        return false;
    }
    void CreateClouds()
    {
        float verticalScreen = Camera.main.orthographicSize;
        // This is half the visible world width, the orthographic half-height times the aspect
        // ratio; for example, size 5 on a 1920 by 1080 screen gives about 8.9.
        float horisontalScreen = verticalScreen * Screen.width / Screen.height;
        // Existing cloud entities that have a view are destroyed before new ones are made.
        foreach (Entity e in _pool.GetGroup(_cloudsMatcher).GetEntities()) { e.destroy(); }        


        //big clouds
        for (int i = 0; i < bigDensity; i++)
        {
            Vector3 newPos = new Vector3(Random.Range(-horisontalScreen, horisontalScreen),                                         
                                         Random.Range(verticalScreen / 2, verticalScreen),
                                         0);
            float scale = Random.Range(minScale, maxScale);
            // Big clouds get a Scale component and the slow speed range. Small ones get neither,
            // and ResetCloud relies on hasScale to tell their height bands apart.
            _pool.CreateEntity()
                .AddResource("cloud")                
                .AddCloud(Random.Range(minSpeedBig, maxSpeedBig), true)
                .AddPosition(newPos)
                .AddScale(scale);
        }
        //small clouds
        for (int i = 0; i < smallDensity; i++)
        {
            Vector3 newPos = new Vector3(Random.Range(-horisontalScreen, horisontalScreen), 
                                         Random.Range(verticalScreen / 3, verticalScreen), 
                                         0);
            _pool.CreateEntity().AddResource("cloud").AddCloud(Random.Range(minSpeedSmall, maxSpeedSmall), false).AddPosition(newPos);
        }       
    }    

    /// <summary>
    /// Recycles a cloud instead of destroying it. Its x is a random on-screen value pushed 15 to 50
    /// units left, and its y is at least half (big) or a third (small) of the half-height plus the
    /// sprite height. Its speed is redrawn, and big clouds also get a new scale.
    /// </summary>
    void ResetCloud(Entity e)
    {
        float verticalScreen = Camera.main.orthographicSize;
        float horisontalScreen = verticalScreen * Screen.width / Screen.height;
        e.view.gameObject.SetActive(false);
        Vector3 size = e.view.gameObject.GetComponent<SpriteRenderer>().bounds.size;
        Vector3 newPos = new Vector3(Random.Range(-horisontalScreen, horisontalScreen) - Random.Range(minOffset, maxOffset),
                                     Random.Range(verticalScreen / (e.hasScale ? 2 : 3) + size.y, verticalScreen),
                                     0);


        if (e.cloud.isBig)
        {
            e.ReplaceScale(Random.Range(minScale, maxScale));
            e.ReplaceCloud(Random.Range(minSpeedBig, maxSpeedBig), e.cloud.isBig);
        } else
        {
            e.ReplaceCloud(Random.Range(minSpeedSmall, maxSpeedSmall), e.cloud.isBig);
        }

        e.ReplacePosition(newPos);
        e.view.gameObject.SetActive(true);
    }

    
}
