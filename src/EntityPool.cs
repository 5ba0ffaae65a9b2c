/*
 * Pools Entity instances by prefab name. Initialize creates poolCount copies of each prefab in
 * advance, parks them off screen under this object and reports loadProgress. Spawn reuses an
 * inactive copy or creates another, places it, adds it to activeEntities and calls OnEnablet, and
 * Despawn reverses these steps. The state is static, so Initialize must run before any Spawn or
 * Despawn, and Initialize also makes its own pool the one all later calls use.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntityPool : MonoBehaviour
{
    #region Editor Variables

    public Entity[] prefabs;

    #endregion

    #region Variables
    /// <summary>
    /// Per-name lists holding both active and inactive instances; the lists only grow.
    /// </summary>
    static Dictionary<string, List<Entity>> dictionnary;

    public static List<Entity> activeEntities;

    /// <summary>
    /// Scratch copy that Entity.AllUpdate refills each frame.
    /// </summary>
    public static List<Entity> activeEntitiesTemp;


    static EntityPool instance;
    /// <summary>
    /// Parking spot for idle instances.
    /// </summary>
    static Vector3 offPosition = new Vector3(30f, 0, 0);


    public static float loadProgress = 0f;
    #endregion
    #region Initialize

    public void Initialize()
    {
        dictionnary = new Dictionary<string, List<Entity>>(prefabs.Length + 2);
        instance = this;

        int bCountActivers = 0;
        for (int i = 0; i < prefabs.Length; i++)
        {
            bCountActivers += prefabs[i].poolCount;
        }

        // Capacity is twice the total count created in advance, to limit reallocations.
        activeEntities = new List<Entity>(bCountActivers * 2);
        activeEntitiesTemp = new List<Entity>(bCountActivers * 2);

        int bIterators = 0;

        for (int i = 0; i < prefabs.Length; i++)
        {
            List<Entity> bNewList = new List<Entity>(prefabs[i].poolCount * 2);

            // Prefab names must be unique; a repeated name makes Add throw.
            dictionnary.Add(prefabs[i].name, bNewList);

            for (int j = 0; j < prefabs[i].poolCount; j++)
            {
                Entity bNewEntity = Instantiate(prefabs[i].gameObject, offPosition, Quaternion.identity).GetComponent<Entity>();
                bNewEntity.transform.SetParent(transform);

                bNewList.Add(bNewEntity);
                bNewEntity.OnCreatet();

                bIterators++;
                // Example: with 40 entities in total, loadProgress is 0.25 after the 10th
                // creation.
                loadProgress = (float)bIterators / (float)bCountActivers;
            }
        }
        loadProgress = 1f;
    }
    #endregion
    #region Get
    static Entity GetEntity(string _name)
    {
        // _name must be a key added by Initialize; the indexer throws for any other name.
        List<Entity> bEntityList = dictionnary[_name];

        if (bEntityList != null)
        {
            for (int i = 0; i < bEntityList.Count; i++)
            {
                // The first inactive instance is taken; it is marked active here, before Spawn
                // positions it.
                if (!bEntityList[i].active)
                {
                    bEntityList[i].active = true;
                    return bEntityList[i];
                }
            }

            // Every copy is in use, so the pool grows by one from the prefab with that name.
            for (int i = 0; i < instance.prefabs.Length; i++)
            {
                if (instance.prefabs[i].name == _name)
                {
                    Entity bNewEntity = Instantiate(instance.prefabs[i].gameObject, offPosition, Quaternion.identity).GetComponent<Entity>();
                    bNewEntity.transform.SetParent(instance.transform);
                    bEntityList.Add(bNewEntity);
                    bNewEntity.OnCreatet();
                    bNewEntity.active = true;
                    return bNewEntity;
                }
            }
        }

        // Reached only when no prefab carries this name.
        return null;
    }



    #endregion

    #region Spawn & Despawn
    public static Entity Spawn(string _name, Vector3 _position)
    {
        return Spawn(_name, _position, Quaternion.identity);
    }

    public static Entity Spawn(string _name, Vector3 _position, Quaternion _rotation)
    {
        Entity bNewEntity = GetEntity(_name);

        if (bNewEntity != null)
        {
            // The position is set before OnEnablet because OnEnablet records transform.position as
            // original.
            bNewEntity.transform.position = _position;
            bNewEntity.transform.localRotation = _rotation;

            activeEntities.Add(bNewEntity);

            bNewEntity.OnEnablet();

            return bNewEntity;
        }

        return null;
    }

    public static void Despawn(Entity _despawned)
    {
        // Remove does nothing for an entity not in the list, so a second Despawn only parks it
        // again.
        activeEntities.Remove(_despawned);
        _despawned.active = false;
        // Entities moved under another parent while active are brought back under the pool.
        if (_despawned.transform.parent != instance.transform)
        {
            _despawned.transform.SetParent(instance.transform);
        }
        _despawned.transform.position = offPosition;

        _despawned.OnDisablet();
    }
    #endregion
}
