/*
 * On Awake, loads animated and static water prefabs and destroys the object's existing children.
 * It then fills the scaled area with a grid of child tiles. The top row uses the animated prefab
 * and every lower row uses the static one.
 */
using UnityEngine;

public class WaterController : MonoBehaviour
{
    private GameObject _animaterWaterPrefab;
    private GameObject _staticWaterPrefab;

    private float _tileWidth;
    private Vector3 _oceanSize;

    private void Awake()
    {
        _animaterWaterPrefab = Resources.Load<GameObject>("Decor/WaterAnimated");
        _staticWaterPrefab = Resources.Load<GameObject>("Decor/WaterStatic");
        // Both prefabs are laid out on the animated tile's width, used as the pitch both across
        // and down.
        _tileWidth = _animaterWaterPrefab.GetComponent<Renderer>().bounds.size.x;

        _oceanSize = transform.localScale;

        ClearExistingWater();
        CreateWaterTiles();
    }

    private void CreateWaterTiles()
    {
        // The cast truncates, so a scale of 10 with a width of 3 gives 3 tiles and leaves 1 unit
        // uncovered.
        var xTiles = (int) (_oceanSize.x / _tileWidth);
        var yTiles = (int) (_oceanSize.y / _tileWidth);

        // Top row
        for (int x = 0; x < xTiles; x++)
        {
            var position = new Vector3(
                transform.position.x - _oceanSize.x / 2 + x * _tileWidth,
                transform.position.y + _oceanSize.y / 2,
                transform.position.z
            );

            var tile = Instantiate(_animaterWaterPrefab, position, Quaternion.identity);
            tile.transform.SetParent(transform);
        }


        // Inner tiles
        for (int x = 0; x < xTiles; x++)
        {
            // y starts at 1 because row 0 is the animated top row placed above.
            for (int y = 1; y < yTiles; y++)
            {
                var position = new Vector3(
                    transform.position.x - _oceanSize.x / 2 + x * _tileWidth,
                    transform.position.y + _oceanSize.y / 2 - y * _tileWidth,
                    transform.position.z
                );
                
                var tile = Instantiate(_staticWaterPrefab, position, Quaternion.identity);
                tile.transform.SetParent(transform);
            }
        }
    }

    private void ClearExistingWater()
    {
        foreach(Transform child in transform)
        {
            // Destroy is deferred until the current frame's update ends, so these old children
            // still exist while the new tiles are created.
            Destroy(child.gameObject);
        }
    }
}
