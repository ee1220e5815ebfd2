/*
 * Tests small scene components: an object pooler, a date gate, the menu staff spawner, a
 * random-point area, a sprite that flips to face its motion, image corner points, and a click
 * pass-through on transparent pixels. Each test starts with Host.Begin and builds its objects
 * through Scene. Scene keeps the object inactive while serialized fields are set, so Awake sees
 * them as it would after a scene load. Most tests end by asserting that Engine.Exceptions is
 * empty, so an exception thrown inside a component callback fails the test even when every other
 * assertion passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Controllers;
using Models;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityUtility;
using Views;
using Xunit;

public class SceneHelperTests
{
	// A scene object holding T, its serialized fields set before Awake (as the scene file would).
	static T Scene<T>(string name, Action<T> set, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		// Deactivating first delays Awake until SetActive(true) below; without it, AddComponent
		// would run Awake before set has filled the fields.
		go.SetActive(false);
		// With worldPositionStays false, the local transform stays as created instead of being
		// recomputed to hold the world position.
		if (parent != null) go.transform.SetParent(parent, false);
		var component = go.AddComponent<T>();
		set(component);
		go.SetActive(true);
		return component;
	}

	static RectTransform Child(Transform parent, string name, Vector2 anchor, Vector2 anchoredPosition)
	{
		var rect = (RectTransform)new GameObject(name).transform;
		rect.SetParent(parent, false);
		// Equal min and max anchors make anchoredPosition an offset from one point of the parent:
		// anchor (0,1) with (3,-3) sits 3 in from the left and 3 down from the top of the parent.
		rect.anchorMin = rect.anchorMax = anchor;
		rect.anchoredPosition = anchoredPosition;
		return rect;
	}

	[Fact]
	public void PoolerFillsOnAwakeHandsOutGrowsAndTakesBack()
	{
		Host.Begin();
		var prefab = Engine.CreatePrefab("Bullet");
		var pooler = Scene<GameObjectPooler>("Pool", p =>
		{
			Host.Set(p, "prefab", prefab);
			Host.Set(p, "initialInstantiateAmount", 2);
			Host.Set(p, "setInactiveOnReturn", true);
			Host.Set(p, "setActiveOnGet", true);
		});
		// Awake has already filled the pool: two children under the pooler, all inactive, each
		// named as the prefab.
		Assert.Equal(2, pooler.transform.childCount);
		Assert.All(pooler.transform.Cast<Transform>(), t => Assert.False(t.gameObject.activeSelf));
		Assert.Equal("Bullet", pooler.transform.GetChild(0).name);

		var first = pooler.GetPooledObject();
		var second = pooler.GetPooledObjectAs<Transform>().gameObject;
		// The first two calls take the two pre-made objects; the third finds none free, so the
		// pool grows a third child.
		var grown = pooler.GetPooledObject();
		Assert.Equal(3, new[] { first, second, grown }.Distinct().Count());
		Assert.True(grown.activeSelf);
		Assert.Equal(3, pooler.transform.childCount);

		// Detaching first shows that returning an object puts it back under the pooler as well as
		// deactivating it.
		grown.transform.SetParent(null);
		pooler.ReturnObjectToPool(grown.transform);
		Assert.False(grown.activeSelf);
		Assert.Same(pooler.transform, grown.transform.parent);
		// The returned object is then the only free one, so the next get hands it back.
		Assert.Same(grown, pooler.GetPooledObject());
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// Today's date leaves the object active, tomorrow hides it, and tomorrow with ignoreOnAndroid
	/// set leaves it active.
	/// </summary>
	[Theory]
	[InlineData(0, false, true)]
	[InlineData(1, false, false)]
	[InlineData(1, true, true)]
	public void DisableBeforeDateHidesItsObjectUntilTheDate(int daysFromToday, bool ignoreOnAndroid, bool active)
	{
		Host.Begin();
		// DateTime.Today has no time of day, so the day-0 case is the enable date itself and must
		// count as reached.
		var date = DateTime.Today.AddDays(daysFromToday);
		var gate = Scene<DisableBeforeDate>("Campaign", d =>
		{
			Host.Set(d, "enableYear", date.Year);
			Host.Set(d, "enableMonth", date.Month);
			Host.Set(d, "enableDay", date.Day);
			Host.Set(d, "ignoreOnAndroid", ignoreOnAndroid);
		});
		Assert.Equal(active, gate.gameObject.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// A coroutine that records Time.time three times, one second apart.
	/// </summary>
	static IEnumerator Count(List<float> ticks)
	{
		for (int i = 0; i < 3; i++)
		{
			ticks.Add(Time.time);
			yield return new WaitForSeconds(1f);
		}
	}

	[Fact]
	public void MenuStaffsMakesAStaffEveryOneToTwoSecondsWhileEnabled()
	{
		Host.Begin();
		// A fixed seed makes the random intervals the same on every run, so the count bounds below
		// hold.
		Engine.SeedRandom(8);
		Host.Add<GameData>("GameData", "GameData");
		var prefab = Engine.CreatePrefab("MenuStaff");
		prefab.AddComponent<MenuStaff>();
		var skin = Engine.CreatePrefab("Skin");
		skin.transform.SetParent(prefab.transform);
		var texture = new Texture2D(1, 1) { name = "01_idle" };
		skin.AddComponent<StaffAnimationSkinning>().GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0f, 0f, 1f, 1f), Vector2.zero);
		var menu = Scene<MenuStaffs>("MenuStaffs", m => Host.Set(m, "prefab", prefab.GetComponent<MenuStaff>()));

		var made = new List<Transform>();
		var times = new List<float>();
		// watch records each child not seen before, with the engine time of the frame it first
		// appeared, and returns how many it has seen in all.
		Func<int> watch = () =>
		{
			foreach (Transform t in menu.transform)
			{
				if (!made.Contains(t))
				{
					made.Add(t);
					times.Add(Engine.Time);
				}
			}
			return made.Count;
		};
		watch();
		// One staff exists as soon as the component is enabled, before any frame runs.
		Assert.Single(made);
		Host.Frames(1, 0.05f);
		// After one 0.05 s frame, the first staff is 480 to 500 units out on x, on either side.
		Assert.InRange(Math.Abs(made[0].localPosition.x), 480f, 500f);
		// 200 frames of 0.05 s make 10 s. At one staff every 1 to 2 s, that gives 10/2 + 1 = 6 up
		// to 10/1 + 1 = 11, counting the first.
		for (int i = 0; i < 200; i++)
		{
			Host.Frames(1, 0.05f);
			watch();
		}
		Assert.InRange(made.Count, 6, 11);
		for (int i = 1; i < times.Count; i++)
		{
			// Times are sampled once per 0.05 s frame, hence the margins past 1 s and 2 s.
			Assert.InRange(times[i] - times[i - 1], 0.99f, 2.06f);
		}
		// Each staff walks across and is gone at the other side.
		Assert.False(made[0]);

		// Disabling stops new staff. During the next 120 frames (6 s), no new child appears, and
		// the staff already out finish walking, which leaves the spawner with no children.
		menu.enabled = false;
		var count = made.Count;
		for (int i = 0; i < 120; i++)
		{
			Host.Frames(1, 0.05f);
			Assert.Equal(count, watch());
		}
		Assert.Equal(0, menu.transform.childCount);
		// Re-enabling makes one staff at once, as at the start.
		menu.enabled = true;
		Assert.Equal(count + 1, watch());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void MovableAreaGivesRandomPointsWithinItsMeshBounds()
	{
		Host.Begin();
		Engine.SeedRandom(3);
		var area = Scene<MovableArea>("Floor", a =>
		{
			// A 10 by 10 quad centred on the local origin. With x scale 2 and position (10,1,20),
			// its world bounds are x 0 to 20 and z 15 to 25.
			a.GetComponent<MeshFilter>().mesh.vertices = new[] { new Vector3(-5f, 0f, -5f), new Vector3(5f, 0f, -5f), new Vector3(-5f, 0f, 5f), new Vector3(5f, 0f, 5f) };
			a.transform.position = new Vector3(10f, 1f, 20f);
			a.transform.localScale = new Vector3(2f, 1f, 1f);
		});
		// The argument becomes the y of every point, in place of the mesh height.
		var points = Enumerable.Range(0, 30).Select(i => area.GetRandomPoint(50f)).ToList();
		Assert.All(points, p =>
		{
			Assert.Equal(50f, p.y);
			Assert.InRange(p.x, 0f, 20f);
			Assert.InRange(p.z, 15f, 25f);
		});
		// The spread checks that 30 points cover more than half of each range instead of
		// clustering in one spot.
		Assert.True(points.Max(p => p.x) - points.Min(p => p.x) > 10f);
		Assert.True(points.Max(p => p.z) - points.Min(p => p.z) > 5f);
	}

	[Fact]
	public void ScaleDirectionFacesTheWayItMoves()
	{
		Host.Begin();
		var sprite = Scene<ScaleDirection>("Sprite", s => s.transform.localScale = new Vector3(2f, 2f, 1f));
		sprite.transform.position = new Vector3(3f, 0f, 0f);
		// Moving right (x from 0 to 3) makes the x scale negative; a frame with no movement keeps
		// the last facing.
		Host.Frames(1);
		Assert.Equal(new Vector3(-2f, 2f, 1f), sprite.transform.localScale);
		Host.Frames(1);
		Assert.Equal(new Vector3(-2f, 2f, 1f), sprite.transform.localScale);
		// Moving left brings back the positive scale; the size stays 2 throughout.
		sprite.transform.position = new Vector3(1f, 0f, 0f);
		Host.Frames(1);
		Assert.Equal(new Vector3(2f, 2f, 1f), sprite.transform.localScale);

		// With auto off, SetNow applies the facing toward a given position at once: from x 1, a
		// point at x 4 gives the right-moving flip.
		sprite.auto = false;
		sprite.SetNow(new Vector3(4f, 0f, 0f));
		Assert.Equal(new Vector3(-2f, 2f, 1f), sprite.transform.localScale);
	}

	[Fact]
	public void ImagePointsGivesTheImageCornersAtAPoint()
	{
		Host.Begin();
		var points = Scene<ImagePoints>("Image", p =>
		{
			// The image is 40 by 80, so its corners lie 20 and 40 from its centre.
			p.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(40f, 80f);
			var center = Child(p.transform, "Center", new Vector2(0.5f, 0.5f), Vector2.zero);
			Child(center, "TopLeft", new Vector2(0f, 1f), new Vector2(3f, -3f));
			Child(center, "TopRight", new Vector2(1f, 1f), new Vector2(-3f, -3f));
			Child(center, "BottomLeft", new Vector2(0f, 0f), new Vector2(3f, 3f));
			Child(center, "BottomRight", new Vector2(1f, 0f), new Vector2(-3f, 3f));
		});
		// At (100,0,5), the corners are the point plus or minus half the image size: x 100±20, y
		// ±40, z kept. They come back in the order top-left, top-right, bottom-left, bottom-right.
		var corners = points.GetPoints(new Vector3(100f, 0f, 5f));
		Assert.Equal(new[] { new Vector3(80f, 40f, 5f), new Vector3(120f, 40f, 5f), new Vector3(80f, -40f, 5f), new Vector3(120f, -40f, 5f) }, corners);
		// Computing the corners must not move the image.
		Assert.Equal(Vector3.zero, points.transform.position);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PassThroughLetsClicksThroughTransparentPixels()
	{
		Host.Begin();
		Host.Add<TouchInputModule>("EventSystem", "EventSystem");
		var texture = new Texture2D(2, 1);
		// Only the right pixel is set white; the left pixel keeps the new texture's content and
		// stands for the transparent part.
		texture.SetPixel(1, 0, Color.white);
		var pass = Scene<PassThrough>("Door", p =>
		{
			var image = p.gameObject.AddComponent<Image>();
			image.sprite = Sprite.Create(texture, new Rect(0f, 0f, 2f, 1f), new Vector2(0.5f, 0.5f));
			// Drawn 8 by 4 with a centred pivot, each texture pixel covers 4 units: x -4 to 0 is
			// the left pixel, 0 to 4 the right.
			image.rectTransform.sizeDelta = new Vector2(8f, 4f);
			p.gameObject.AddComponent<CanvasGroup>();
		});
		var group = pass.GetComponent<CanvasGroup>();
		// OnMouseDown is non-public, so the test calls it through reflection.
		var down = typeof(PassThrough).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);

		// At x -2 the click lands on the left pixel, so the group stops blocking raycasts; at x 2
		// it lands on the white pixel and blocking returns.
		Engine.MousePosition = new Vector3(-2f, 0f, 0f);
		down.Invoke(pass, null);
		Assert.False(group.blocksRaycasts);
		Engine.MousePosition = new Vector3(2f, 0f, 0f);
		down.Invoke(pass, null);
		Assert.True(group.blocksRaycasts);
		Assert.Empty(Engine.Exceptions);
	}
}
