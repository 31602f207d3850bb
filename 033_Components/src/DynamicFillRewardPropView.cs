/*
 * Unity view that fills a set of slot transforms with copies of an appearance prefab chosen from
 * prop or reward data. After the base appearance update, each override picks an appearance key and
 * passes it to FillNodeWithAppr. That method destroys the previous fill, looks up a prefab in the
 * serialized config and places one scaled copy in each slot. fillNodes and fillNodesRenderer are
 * paired by index, and each renderer's bounds give its slot's size.
 */
using Components.Prop;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.Prop;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class DynamicFillRewardPropView : PropAndRewardObject {
    [SerializeField]
    private List<Transform> fillNodes;
    public List<Transform> FillNodes => fillNodes;

    [SerializeField]
    private List<Renderer> fillNodesRenderer;
    public List<Renderer> FillNodesRenderer => fillNodesRenderer;

    [SerializeField]
    private PropAndRewardObjectConfig _config;

    /// <summary>
    /// Copies created by the last fill, kept so the next fill can destroy them first.
    /// </summary>
    private readonly List<GameObject> _filledInstances = new List<GameObject>();

    protected override void UpdatePropAppr( Property prop ) {
        base.UpdatePropAppr( prop );
        // Key order: the prop's SubBody, else the first reward's SubBody, else that reward's Body,
        // else empty. A prop with an empty SubBody whose first reward has SubBody "" and Body
        // "coin" fills with "coin".
        string fillByAppr = string.Empty;
        if ( string.IsNullOrEmpty( prop.Appearance.SubBody ) ) {
            if ( !prop.rewards.IsNullOrEmpty() ) {
                if ( !string.IsNullOrEmpty( prop.rewards[0].Appearance.SubBody ) ) {
                    fillByAppr = prop.rewards[0].Appearance.SubBody;
                } else if ( !string.IsNullOrEmpty( prop.rewards[0].Appearance.Body ) ) {
                    fillByAppr = prop.rewards[0].Appearance.Body;
                }
            }
        }
        else {
            fillByAppr = prop.Appearance.SubBody;
        }

        FillNodeWithAppr( fillByAppr );
    }

    protected override void UpdateRewardAppr( PropertyReward reward ) {
        base.UpdateRewardAppr( reward );
        // Rewards use only their own SubBody; an empty one still triggers a refill with an empty
        // key.
        string fillByAppr = string.Empty;
        if ( !string.IsNullOrEmpty( reward.Appearance.SubBody ) ) {
            fillByAppr = reward.Appearance.SubBody;
        }

        FillNodeWithAppr( fillByAppr );
    }

    public void FillNodeWithAppr( string fillByAppr ) {
        if ( fillNodes?.Count == 0 ) { return; }
        if ( fillNodesRenderer?.Count == 0 ) { return; }
        // Old copies are destroyed before new ones are made, so repeated updates do not stack
        // fills in the slots.
        foreach ( var filled in _filledInstances ) {
            if ( filled != null ) { Object.Destroy( filled ); }
        }
        _filledInstances.Clear();
        var sourcePrefab = _config.GetApprPrefab( fillByAppr );

        // Only index pairs present in both lists are filled; extra entries in the longer list are
        // ignored.
        int count = Mathf.Min(fillNodes.Count, fillNodesRenderer.Count);
        for ( int i = 0; i < count; ++i ) {
            var tsf = fillNodes[i];
            var tsfSize = fillNodesRenderer[i].bounds.size;
            var instance = sourcePrefab.Instantiate( tsf, false );
            _filledInstances.Add( instance.transform.gameObject );
            // Each copy is turned 90 degrees about its local Y axis before it is measured.
            instance.transform.localEulerAngles += new Vector3(0f, 90f, 0f);
            var rdr = instance.GetComponentInChildren<Renderer>();
            if (rdr == null) {
                rdr = instance.GetComponent<Renderer>();
            }
            if (rdr != null) {
                // Renderer bounds are world-space boxes, so dividing by the largest per-axis ratio
                // of copy size to slot size makes the copy's widest axis match the slot. A copy of
                // size (2, 1, 1) in a slot of (1, 1, 1) gives scale 2, halving localScale; a copy
                // smaller than the slot gets a scale below 1 and grows.
                var scale = Mathf.Max( rdr.bounds.size.x / tsfSize.x, rdr.bounds.size.y / tsfSize.y, rdr.bounds.size.z / tsfSize.z );
                instance.transform.localScale = instance.transform.localScale / scale;
            }
        }
    }
}
