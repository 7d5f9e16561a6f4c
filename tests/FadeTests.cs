using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FadeTests
{
	[Fact]
	public void FadeInReachesOneAndFadeOutDisablesItsObject()
	{
		FadeIn scptIn = null;
		FadeOut scptOut = null;
		Host.RegisterScene("fade", () =>
		{
			GameObject goIn = new GameObject("in");
			goIn.AddComponent<Image>();
			scptIn = goIn.AddComponent<FadeIn>();
			scptIn.fDuration = 500;
			scptIn.bFadeIn = true;
			GameObject goOut = new GameObject("out");
			goOut.AddComponent<Image>();
			scptOut = goOut.AddComponent<FadeOut>();
			scptOut.fDuration = 500;
			scptOut.bFadeOut = true;
		});
		Host.Start("fade");

		Host.Step(0.25f);
		Assert.InRange(scptIn.GetComponent<Image>().color.a, 0.4f, 0.6f);
		Assert.False(scptIn.ChkIsFinish());
		Host.Step(0.3f);
		Assert.Equal(1f, scptIn.GetComponent<Image>().color.a);
		Assert.True(scptIn.ChkIsFinish());
		Assert.Equal(0f, scptOut.GetComponent<Image>().color.a);
		Assert.False(scptOut.gameObject.activeSelf);
	}
}
