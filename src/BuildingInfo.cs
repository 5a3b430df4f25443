/*
 * Pairs a building's prefab object with its BuildingBase script so both can be stored and passed
 * as one record.
 */
using UnityEngine;

public class BuildingInfo {
    public BuildingInfo(GameObject _buildingPrefabs, BuildingBase _buildingScript) {
        BuildingPrefabs = _buildingPrefabs;
        BuildingScript = _buildingScript;
    }

    public GameObject BuildingPrefabs { get; set; }
    public BuildingBase BuildingScript { get; set; }
}
