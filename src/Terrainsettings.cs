/*
 * Lowers the attached Terrain's rendering cost at start. It hides trees and details, coarsens
 * heightmap detail, and turns off shadows.
 */
using UnityEngine;



[RequireComponent(typeof(Terrain))]
public class Terrainsettings : MonoBehaviour {


    Terrain mobjTerrain;

    void Awake()
    {
        mobjTerrain = GetComponent<Terrain>();
    }

    void Start()
    {
        mobjTerrain.drawTreesAndFoliage = false;
        // A higher pixel error allows coarser terrain meshes.
        mobjTerrain.heightmapPixelError = 100;
        mobjTerrain.basemapDistance = 110;
        mobjTerrain.castShadows = false;
        mobjTerrain.collectDetailPatches = false;
        mobjTerrain.detailObjectDistance = 0;
        mobjTerrain.treeDistance = 0;
        mobjTerrain.treeBillboardDistance = 0;
        mobjTerrain.treeCrossFadeLength = 0;
    }
}
