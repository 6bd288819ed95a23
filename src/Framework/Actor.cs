/*
 * Keeps a tree of named actors whose root passes Update and Render down to its children, visiting
 * each child only when its Status allows that pass, while CheckStatus prunes Dead actors from the
 * whole tree. Search finds an actor by name anywhere below a node. Update walks a copy of each
 * child list but Render and CheckStatus walk the live lists, so a child can be added during Update
 * but not during Render.
 */
using System.Collections.Generic;

namespace Sce.PlayStation.Framework
{
	// 名前付きアクターの木。Update と Render は子へ、状態に応じて伝わる
	public class Actor
	{
		public enum ActorStatus
		{
			Action,		// 更新も描画もする
			UpdateOnly,	// 更新のみ
			RenderOnly,	// 描画のみ
			Rest,		// 休止（どちらもしない）
			NoUse,
			/// <summary>
			/// Update and Render skip a Dead actor just as they skip Rest and NoUse; only
			/// CheckStatus removes it.
			/// </summary>
			Dead,		// CheckStatus で取り除かれる
		}

		public string Name;
		public ActorStatus Status = ActorStatus.Action;
		public List<Actor> Children = new List<Actor>();

		public Actor(string name)
		{
			Name = name;
		}

		public void AddChild(Actor actor)
		{
			Children.Add(actor);
		}

		// 部分木からその名前のアクターを探す（なければ null）
		public Actor Search(string name)
		{
			// The node is checked before its children, depth-first in list order, so with
			// duplicate names the first in pre-order wins.
			if (Name == name)
				return this;
			foreach (Actor child in Children)
			{
				Actor found = child.Search(name);
				if (found != null)
					return found;
			}
			return null;
		}

		public virtual void Update()
		{
			// 更新中に子が加わってもループが壊れないよう写しを回す
			foreach (Actor child in Children.ToArray())
			{
				if (child.Status == ActorStatus.Action || child.Status == ActorStatus.UpdateOnly)
					child.Update();
			}
		}

		public virtual void Render()
		{
			foreach (Actor child in Children)
			{
				if (child.Status == ActorStatus.Action || child.Status == ActorStatus.RenderOnly)
					child.Render();
			}
		}

		// Dead のアクターを木全体から取り除く
		public void CheckStatus()
		{
			// Dead children are removed before recursing, so a Dead actor's whole subtree goes
			// with it unvisited.
			Children.RemoveAll(child => child.Status == ActorStatus.Dead);
			foreach (Actor child in Children)
				child.CheckStatus();
		}
	}
}
