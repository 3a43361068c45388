/*
 * Fades the alpha of an object's graphics (Image, Text and SpriteRenderer, on the object and all
 * its children) to a target value over a time, after a delay, with an iTween ease. When the fade
 * ends the object is left active or inactive as asked and the component removes itself.
 * AlphaScript adds a new AlphaTween for every fade and applies the fade to the first one found on
 * the object, so an AlphaTween that is never applied removes itself too, and the last fade applied
 * to an object replaces the one still running there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AlphaTween : MonoBehaviour
{
	/// <summary>
	/// The fade running on each object, so a newer fade stops an older one.
	/// </summary>
	static Dictionary<GameObject, AlphaTween> runningTweens = new Dictionary<GameObject, AlphaTween>();

	GameObject target;
	float alphaTo;
	float tweenTime;
	float elapsed;
	iTween.EaseType easeType;
	bool objActive;

	bool running;
	bool removed;
	bool started;

	List<Image> images = new List<Image>();
	List<Text> texts = new List<Text>();
	List<SpriteRenderer> sprites = new List<SpriteRenderer>();
	List<float> startAlphas = new List<float>();

	public void ApplyAlphaTween(GameObject obj, float alphaTo, float time, float delay, iTween.EaseType ease, bool objActive)
	{
		if (removed)
		{
			// This one is already on its way out; the fade goes to a fresh component.
			obj.AddComponent<AlphaTween>().ApplyAlphaTween(obj, alphaTo, time, delay, ease, objActive);
			return;
		}

		target = obj;
		this.alphaTo = alphaTo;
		tweenTime = time;
		elapsed = -delay;
		easeType = ease;
		this.objActive = objActive;
		running = true;
		started = false;

		runningTweens[obj] = this;

		if (objActive)
		{
			obj.SetActive(true);
		}
	}

	void Update()
	{
		AlphaTween current;

		if (!running || target == null || !runningTweens.TryGetValue(target, out current) || current != this)
		{
			Remove();
			return;
		}

		elapsed += Time.deltaTime;

		if (elapsed < 0f)
		{
			return;
		}

		if (!started)
		{
			CollectGraphics();
			started = true;
		}

		float t = (tweenTime > 0f) ? Mathf.Clamp01(elapsed / tweenTime) : 1f;
		SetAlphas(iTween.Ease(easeType, t));

		if (t >= 1f)
		{
			running = false;
			runningTweens.Remove(target);

			if (!objActive)
			{
				target.SetActive(false);
			}

			Remove();
		}
	}

	void Remove()
	{
		if (!removed)
		{
			removed = true;
			Destroy(this);
		}
	}

	void CollectGraphics()
	{
		images.Clear();
		texts.Clear();
		sprites.Clear();
		startAlphas.Clear();
		Collect(target.transform);

		foreach (Image image in images)
		{
			startAlphas.Add(image.color.a);
		}

		foreach (Text text in texts)
		{
			startAlphas.Add(text.color.a);
		}

		foreach (SpriteRenderer sprite in sprites)
		{
			startAlphas.Add(sprite.color.a);
		}
	}

	void Collect(Transform node)
	{
		Image image = node.GetComponent<Image>();
		Text text = node.GetComponent<Text>();
		SpriteRenderer sprite = node.GetComponent<SpriteRenderer>();

		if (image != null)
		{
			images.Add(image);
		}

		if (text != null)
		{
			texts.Add(text);
		}

		if (sprite != null)
		{
			sprites.Add(sprite);
		}

		for (int i = 0; i < node.childCount; i++)
		{
			Collect(node.GetChild(i));
		}
	}

	/// <summary>
	/// Sets every graphic's alpha the eased fraction of the way from its start value to alphaTo.
	/// </summary>
	void SetAlphas(float easedT)
	{
		int n = 0;

		foreach (Image image in images)
		{
			Color color = image.color;
			color.a = AlphaAt(startAlphas[n++], easedT);
			image.color = color;
		}

		foreach (Text text in texts)
		{
			Color color = text.color;
			color.a = AlphaAt(startAlphas[n++], easedT);
			text.color = color;
		}

		foreach (SpriteRenderer sprite in sprites)
		{
			Color color = sprite.color;
			color.a = AlphaAt(startAlphas[n++], easedT);
			sprite.color = color;
		}
	}

	float AlphaAt(float startAlpha, float easedT)
	{
		return Mathf.Clamp01(startAlpha + (alphaTo - startAlpha) * easedT);
	}
}
