/*
 * Gives a skinned mesh one look, random or chosen by index, from a list of options, at most once
 * per component. Apply reads the mesh's material instances and can swap in the four alternate
 * textures. It then retextures or hides the slots the option lists, passes the option's sprite to
 * SetBattleSprite on this object, and assigns the materials back. OnDestroy destroys the materials
 * it kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public partial class PirateMaterialSelector : MonoBehaviour
{
	public bool applyOnStart;
	public SkinnedMeshRenderer mesh;
	public Texture2D textureBase;
	public Texture2D textureAccessories;
	public Material hideMaterial;
	private Material[] mats;
	public Texture2D altExploreTexture01A;
	public Texture2D altExploreTexture02A;
	public Texture2D altCombatTexture01A;
	public Texture2D altCombatTexture02A;
	public int rando;
	private bool applied;
	[SerializeField]
	private List<PirateMaterialSelector.PirateOption> options;

	public PirateMaterialSelector()
	{
		this.applyOnStart = true;
		this.options = new List<PirateMaterialSelector.PirateOption>();
		this.rando = -1;
	}

	public virtual void Start()
	{
		if (this.applyOnStart)
		{
			this.Apply(-1);
		}
	}

	public virtual void Apply(int id)
	{
		if (this.applied)
		{
			return;
		}
		if (this.options.Count <= 0)
		{
			return;
		}
		if (!this.mesh)
		{
			return;
		}
		// applied is set only after the checks pass, so a call that returns early can be retried.
		// A negative id picks an option at random; any other id is used directly as an index.
		this.applied = true;
		if (id < 0)
		{
			this.rando = UnityEngine.Random.Range(0, this.options.Count);
		}
		else
		{
			this.rando = id;
		}
		PirateMaterialSelector.PirateOption option = this.options[this.rando];
		this.mats = this.mesh.materials;
		// This swap needs at least four material slots and crosses the textures: slot 1 gets the
		// second combat texture and slot 2 the first.
		if (option.doSwapA)
		{
			this.mats[0].mainTexture = this.altExploreTexture01A;
			this.mats[1].mainTexture = this.altCombatTexture02A;
			this.mats[2].mainTexture = this.altCombatTexture01A;
			this.mats[3].mainTexture = this.altExploreTexture02A;
		}
		foreach (PirateMaterialSelector.PirateMatSwap swap in option.matSwaps)
		{
			// Entries left at the default slot of -1 are skipped.
			if (swap != null && swap.slot > -1)
			{
				if (swap.hide)
				{
					// Hidden slots get a new copy of hideMaterial; the instance that was there is
					// destroyed.
					UnityEngine.Object.Destroy(this.mats[swap.slot]);
					this.mats[swap.slot] = new Material(this.hideMaterial);
				}
				else
				{
					this.mats[swap.slot].mainTexture = swap.texture;
				}
			}
		}
		if (this.gameObject && option.sprite)
		{
			this.gameObject.SendMessage("SetBattleSprite", option.sprite, SendMessageOptions.DontRequireReceiver);
		}
		this.mesh.materials = this.mats;
	}

	public virtual void OnDestroy()
	{
		if (this.mats != null)
		{
			foreach (Material material in this.mats)
			{
				if (material)
				{
					UnityEngine.Object.DestroyImmediate(material);
				}
			}
		}
	}

	[Serializable]
	private class PirateOption
	{
		public Sprite sprite;
		public bool doSwapA;
		public List<PirateMaterialSelector.PirateMatSwap> matSwaps;

		public PirateOption()
		{
			this.matSwaps = new List<PirateMaterialSelector.PirateMatSwap>();
		}
	}

	[Serializable]
	private class PirateMatSwap
	{
		public int slot;
		public bool hide;
		public Texture2D texture;

		public PirateMatSwap()
		{
			this.slot = -1;
		}
	}
}
