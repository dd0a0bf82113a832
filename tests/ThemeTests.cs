/*
 * Tests the theme components against a minimal InterfaceManager whose theme supplies an emphasis
 * colour, a label colour and two named sound clips. Each test builds GameObjects by hand and sends
 * Start where the component needs it. It then flips toggles, fires pointer events or re-validates
 * the theme, and checks colours, animator flags, flyout visibility and played clips.
 */
using System.Reflection;
using InterfaceThemeManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Helpers;

public class ThemeTests
{
	/// <summary>
	/// Two distinct colours let each assertion tell whether a label took the palette emphasis or
	/// the typography colour.
	/// </summary>
	static readonly Color Emphasis = new Color(1, 0.5f, 0), LabelColor = new Color(0.2f, 0.2f, 0.2f);

	static InterfaceManager NewInterfaceManager()
	{
		NewRun();
		GameObject go = new GameObject("InterfaceManager");
		// The sound test fetches the AudioSource from the manager's GameObject, so it is added
		// there.
		go.AddComponent<AudioSource>();
		InterfaceManager manager = go.AddComponent<InterfaceManager>();
		manager.currentTheme = ScriptableObject.CreateInstance<Theme>();
		manager.currentTheme.colorPalette = new ColorPalette { emphasis = Emphasis };
		manager.currentTheme.label = new Typography { color = LabelColor };
		// Clips are named so the sound test can tell by name which clip was last played.
		manager.currentTheme.sounds = new SoundProfile { click = new AudioClip { name = "click" }, slider = new AudioClip { name = "slider" } };
		return manager;
	}

	static Text NewLabel(string name) => Add<Text>(name);

	[Fact]
	public void TabShowsItsFlyoutAndColoursItsLabel()
	{
		NewInterfaceManager();
		GameObject tabObject = new GameObject("Tab");
		Toggle toggle = tabObject.AddComponent<Toggle>();
		Tab tab = tabObject.AddComponent<Tab>();
		tab.label = NewLabel("Label").gameObject.AddComponent<GraphicStyle>();
		tab.FlyoutContent = Add<Flyout>("Flyout");
		// Start is sent by hand so the tab applies the theme before the first check; while the
		// toggle is off the label shows the typography colour with palette use off.
		tabObject.SendMessage("Start");
		Assert.Equal(LabelColor, tab.label.GetComponent<Text>().color);
		Assert.False(tab.label.useColorPalete);

		// Turning the toggle on switches the label to the emphasis palette and shows the flyout;
		// turning it off restores the typography colour and hides the flyout.
		toggle.isOn = true;
		Assert.Equal(Emphasis, tab.label.GetComponent<Text>().color);
		Assert.True(tab.label.useColorPalete);
		Assert.Equal(PaletteStyle.Emphasis, tab.label.palette);
		Assert.True(tab.FlyoutContent.gameObject.activeSelf);

		toggle.isOn = false;
		Assert.Equal(LabelColor, tab.label.GetComponent<Text>().color);
		Assert.False(tab.FlyoutContent.gameObject.activeSelf);
	}

	[Fact]
	public void RadioButtonShowFollowsItsToggle()
	{
		NewRun();
		GameObject go = new GameObject("Radio");
		Toggle toggle = go.AddComponent<Toggle>();
		// isOn is set before Start, so the test shows that Start copies the toggle's current state
		// into the Show parameter and later changes follow it.
		toggle.isOn = true;
		Animator animator = go.AddComponent<Animator>();
		go.AddComponent<RadioButton>();
		go.SendMessage("Start");
		Assert.True(animator.GetBool("Show"));
		toggle.isOn = false;
		Assert.False(animator.GetBool("Show"));
	}

	[Fact]
	public void SoundStylePlaysTheThemeClip()
	{
		InterfaceManager manager = NewInterfaceManager();
		AudioSource source = manager.GetComponent<AudioSource>();
		SoundStyle button = Add<SoundStyle>("Button");
		button.sound = Sound.Click;
		// For the Click sound only pointer down plays, so the count is 1 after a down and a drag;
		// the Slider sound plays on both, raising it to 3.
		button.OnPointerDown(new PointerEventData());
		button.OnDrag(new PointerEventData());
		Assert.Equal("click", source.clip.name);
		Assert.Equal(1, source.playCount);

		SoundStyle slider = Add<SoundStyle>("Slider");
		slider.sound = Sound.Slider;
		slider.OnPointerDown(new PointerEventData());
		slider.OnDrag(new PointerEventData());
		Assert.Equal("slider", source.clip.name);
		Assert.Equal(3, source.playCount);
	}

	[Fact]
	public void ThemeChangeRefreshesTheScene()
	{
		InterfaceManager manager = NewInterfaceManager();
		GraphicStyle emphasised = NewLabel("Emphasised").gameObject.AddComponent<GraphicStyle>();
		emphasised.useColorPalete = true;
		GraphicStyle plain = NewLabel("Plain").gameObject.AddComponent<GraphicStyle>();
		// OnValidate is non-public, so reflection calls it; it is expected to restyle both labels,
		// giving the palette user the emphasis colour and the other the label colour.
		MethodInfo onValidate = typeof(Theme).GetMethod("OnValidate", BindingFlags.Instance | BindingFlags.NonPublic);
		onValidate.Invoke(manager.currentTheme, null);
		Assert.Equal(Emphasis, emphasised.GetComponent<Text>().color);
		Assert.Equal(LabelColor, plain.GetComponent<Text>().color);

		// With the manager destroyed, the test expects OnValidate to leave colours alone, so the
		// Emphasis set by hand on the plain label survives.
		Object.Destroy(manager);
		plain.GetComponent<Text>().color = Emphasis;
		onValidate.Invoke(manager.currentTheme, null);
		Assert.Equal(Emphasis, plain.GetComponent<Text>().color);
	}
}
