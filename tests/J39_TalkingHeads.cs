/*
 * One test sets the language to French and places the player in a trigger whose dialog is named
 * throwing. By 0.5 s the left speech shows the French drone line and the trigger's box is
 * disabled. By 1 s the mouse control set is shown and the text starts with the mouse line. By 4.4
 * s that set is hidden again, and the left animator has been told appear and then go.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J39_TalkingHeads : TestBase
{
	[Fact]
	public void J39_TriggerShowsTheThrowingLinesInTheChosenLanguage()
	{
		Make("Language", typeof(LanguageEvents)).GetComponent<LanguageEvents>().languageIndex = (int)LanguageEvents.Language.French;
		TalkingHeadSystemLogic heads = Make("TalkingHeadCanvasHolder", typeof(TalkingHeadSystemLogic)).GetComponent<TalkingHeadSystemLogic>();
		heads.leftAnim = Make("Left", typeof(Animator), typeof(Text)).GetComponent<Animator>();
		heads.leftSpeach = heads.leftAnim.GetComponent<Text>();
		heads.rightSpeach = Make("Right", typeof(Text)).GetComponent<Text>();
		heads.standardWaitToStayOnScreen = 1;
		heads.throwMouseSet = Make("Mouse");
		heads.throwButtonSet = heads.throwBothSwitchButtonSet = heads.throwJoySwitchButtonSet = heads.throwProSwitchButtonSet = Make("Pad");
		// The mouse set starts hidden so the test can see it being shown.
		heads.throwMouseSet.SetActive(false);
		GameObject trigger = Trigger("DroneTalk", Vector3.zero, typeof(TalkingHeadTrigger));
		trigger.GetComponent<TalkingHeadTrigger>().dialogName = "throwing";
		Body("Player", "Player", Vector3.zero, typeof(Heard));

		Engine.Run(0.5f);
		Assert.Equal("Des drones! \n \nJetez-leur une brique.", heads.leftSpeach.text);
		Assert.False(trigger.GetComponent<BoxCollider>().enabled);
		Engine.Run(0.5f);
		Assert.True(heads.throwMouseSet.activeSelf);
		Assert.StartsWith("\nAvec une souris", heads.leftSpeach.text);
		Engine.Run(3.4f);
		Assert.False(heads.throwMouseSet.activeSelf);
		Assert.Equal(new[] { "appear", "go" }, heads.leftAnim.triggers);
	}
}
