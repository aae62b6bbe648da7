using System.Linq;
using UnityEngine;
using Xunit;

// the game's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts the game through the host and types what a player would
public class GameTests
{
	private static PlayerOneController One
	{
		get { return Find("PlayerOne").GetComponent<PlayerOneController>(); }
	}

	private static PlayerTwoController Two
	{
		get { return Find("PlayerTwo").GetComponent<PlayerTwoController>(); }
	}

	private static void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Run(line);
		}
	}

	private static GameObject Find(string name)
	{
		return Engine.objects.Find(o => o.name == name);
	}

	private static string SpriteOf(string name)
	{
		return Find(name).GetComponent<SpriteRenderer>().sprite?.name;
	}

	private static void Stage()
	{
		Program.Start();
		Play("130", "1 Joystick1Button7", "130", "1 Joystick1Button7");
	}

	[Fact]
	public void MainMenuResetsTheScoresAndLocksStartForTwoSeconds()
	{
		GameConstants.PlayerOneScore = 2;
		Program.Start();
		Play("60", "1 Joystick2Button7");
		Assert.Equal(0, GameConstants.PlayerOneScore);
		Assert.Equal("MainMenu", Engine.level);
		Play("70", "1 Joystick2Button7");
		Assert.Equal("HowToPlay", Engine.level);
	}

	[Fact]
	public void EscapeQuitsFromTheMainMenu()
	{
		Program.Start();
		Play("1 Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HowToPlayShowsTheControlsThenStartLoadsARandomStage()
	{
		Program.Start();
		Play("130", "1 Joystick1Button7", "60", "1 Joystick1Button7");
		Assert.StartsWith("~ CONTROLS ~", Find("HowToPlay").GetComponent<GUIText>().text);
		Assert.Equal("HowToPlay", Engine.level);
		Play("70", "1 Joystick1Button7");
		Assert.Matches("^Stage[123]$", Engine.level);
	}

	[Fact]
	public void CreditsReturnToTheMainMenuAfterTwoSeconds()
	{
		Program.Start();
		Engine.Load("Credits");
		Play("60", "1 Joystick1Button7");
		Assert.Equal("Credits", Engine.level);
		Play("70", "1 Joystick1Button7");
		Assert.Equal("MainMenu", Engine.level);
	}

	[Fact]
	public void StickMovesAndTurnsEachPlayerWithItsFork()
	{
		Stage();
		Play("30 Horizontal=-1 Horizontal2=1");
		Assert.Equal(-4.5, Find("PlayerOne").transform.position.x, 2);
		Assert.False(One.facingRight);
		Assert.Equal(-5.1, One.fork.transform.position.x, 2);
		Assert.Equal(4.5, Find("PlayerTwo").transform.position.x, 2);
		Assert.True(Two.facingRight);
		Assert.Equal(5.1, Two.fork.transform.position.x, 2);
	}

	[Fact]
	public void AJumpsOnlyFromTheFloor()
	{
		Stage();
		Play("1 Joystick1Button0");
		Rigidbody2D body = Find("PlayerOne").GetComponent<Rigidbody2D>();
		Assert.Equal(6.25, body.velocity.y, 3);
		Assert.NotNull(Find("Jump(Clone)"));
		Play("10", "1 Joystick1Button0");
		Assert.True(body.velocity.y < 6.25f);
	}

	[Fact]
	public void SpringBouncesHalfAsHighAgainAndCanBounceAfterAFifthOfASecond()
	{
		Stage();
		Play("72 Horizontal=-1");
		Assert.InRange(Find("PlayerOne").GetComponent<Rigidbody2D>().velocity.y, 6.25f * 1.5f - 0.5f, 6.25f * 1.5f);
		Assert.False(One.canSpring);
		Play("12");
		Assert.True(One.canSpring);
	}

	[Fact]
	public void XPokesForAFifthOfASecondAndOnlyOnceASecond()
	{
		Stage();
		Play("1 Joystick1Button2");
		BoxCollider2D fork = One.fork.GetComponent<BoxCollider2D>();
		Assert.False(fork.isTrigger);
		Assert.True(One.immune);
		Assert.NotNull(Find("Swing(Clone)"));
		Play("12");
		Assert.True(fork.isTrigger);
		Assert.False(One.immune);
		Play("1 Joystick1Button2");
		Assert.True(fork.isTrigger);
		Play("48", "1 Joystick1Button2");
		Assert.False(fork.isTrigger);
	}

	[Fact]
	public void ForkHitStunsForThreeSecondsAndPassesTheFry()
	{
		Stage();
		Play("60 Horizontal=1", "60 Horizontal2=-1", "2 Joystick2Button2");
		Assert.True(One.stunned);
		Assert.True(Find("PlayerOne").GetComponent<Rigidbody2D>().isKinematic);
		Assert.True(Find("PlayerOne").GetComponent<Animator>().bools["Dead"]);
		Assert.False(One.hasFry);
		Assert.True(Two.hasFry);
		Play("60 Horizontal=-1 Joystick1Button0");
		Assert.Equal(0, Find("PlayerOne").transform.position.x, 2);
		Assert.Equal(-2, Find("PlayerOne").transform.position.y, 2);
		Assert.Null(Find("Jump(Clone)"));
		Play("121");
		Assert.False(One.stunned);
		Assert.False(Find("PlayerOne").GetComponent<Rigidbody2D>().isKinematic);
	}

	[Fact]
	public void PokingPlayerParriesFromTheFrontButNotFromBehind()
	{
		Stage();
		Play("60 Horizontal=1", "60 Horizontal2=-1", "2 Joystick1Button2 Joystick2Button2");
		Assert.False(One.stunned);
		Assert.False(Two.stunned);
		Assert.NotNull(Find("Parry(Clone)"));
		Play("60", "10 Horizontal2=1", "2 Joystick1Button2 Joystick2Button2");
		Assert.True(Two.stunned);
		Assert.False(One.stunned);
	}

	[Fact]
	public void TouchingTheFryTakesItAndShowsTheHalo()
	{
		Stage();
		Play("1");
		Assert.Null(SpriteOf("Halo"));
		Play("60 Horizontal=1");
		Assert.True(One.hasFry);
		Assert.Null(Find("Fry"));
		Assert.Equal("Sprites/Halo", SpriteOf("Halo"));
	}

	[Fact]
	public void EatingTheFryForFourAndAHalfSecondsWinsTheRound()
	{
		Stage();
		Play("60 Horizontal=1", "30 Joystick1Button4");
		GameObject nom = Find("Nom(Clone)");
		Assert.True(nom.transform.position.y > -1);
		Play("250 Joystick1Button4");
		Assert.DoesNotContain(nom, Engine.objects);
		Assert.Equal(1, GameConstants.PlayerOneScore);
		Assert.Equal(0, Find("HUD").transform.position.y);
		Assert.Equal("Player 1 wins this round!!", Find("EndGameText").GetComponent<GUIText>().text);
	}

	[Fact]
	public void LettingGoOrJumpingStopsEating()
	{
		Stage();
		Play("60 Horizontal=1", "200 Joystick1Button4", "1");
		Animator anim = Find("PlayerOne").GetComponent<Animator>();
		Assert.False(anim.bools["Eating"]);
		Play("1 Joystick1Button4");
		Assert.True(anim.bools["Eating"]);
		Play("1 Joystick1Button4 Joystick1Button0");
		Assert.False(anim.bools["Eating"]);
	}

	[Fact]
	public void StartAfterAWinLoadsAStageWithThePointsOrCreditsAfterTheThird()
	{
		Stage();
		Play("60 Horizontal=1", "280 Joystick1Button4", "1 Joystick1Button7", "1");
		Assert.Matches("^Stage[123]$", Engine.level);
		Assert.Equal("FilledPoint", SpriteOf("P1Point1"));
		Assert.Equal("EmptyPoint", SpriteOf("P1Point2"));
		Play("60 Horizontal=1", "280 Joystick1Button4", "1 Joystick1Button7", "60 Horizontal=1", "280 Joystick1Button4");
		Assert.Equal("Player 1 wins 3-0!!", Find("EndGameText").GetComponent<GUIText>().text);
		Play("1 Joystick1Button7");
		Assert.Equal("Credits", Engine.level);
	}

	[Fact]
	public void TriggerWithTheFrySpraysGravyOntoTheFloorAndTheMeterFollowsEveryFive()
	{
		Stage();
		Play("60 Horizontal=1", "3 Gravy1=1");
		Assert.Equal(97, One.gravyCount);
		Assert.Equal("Sprites/GravyMeter/cd_100_red", SpriteOf("POneMeter"));
		Play("2 Gravy1=1");
		Assert.Equal("Sprites/GravyMeter/cd_95_red", SpriteOf("POneMeter"));
		Play("96 Gravy1=1", "30");
		Assert.Equal(0, One.gravyCount);
		Assert.Equal("Sprites/GravyMeter/cd_0_red", SpriteOf("POneMeter"));
		GameObject[] gravy = Engine.objects.Where(o => o.name == "Gravy(Clone)").ToArray();
		Assert.Equal(100, gravy.Length);
		Assert.All(gravy, g => Assert.Equal(0, g.GetComponent<Rigidbody2D>().velocity.y));
		Assert.All(gravy, g => Assert.True(g.transform.position.y < -1.9f));
	}

	[Fact]
	public void GravySlowsAPlayerWithoutTheFryWhoScoopsItBackUpTo100()
	{
		Stage();
		Play("60 Horizontal=1", "5 Gravy1=1", "60 Horizontal2=-1");
		Assert.Equal(0.3, Two.speed, 3);
		Assert.True(Find("PlayerTwo").transform.position.x > 0.3f);
		Play("2 Joystick2Button2", "3 Gravy2=1", "180");
		Assert.Equal(3, Two.speed);
		Play("2 Gravy1=1");
		Assert.Equal(100, One.gravyCount);
		Assert.Equal(3, Engine.objects.Count(o => o.name == "Gravy(Clone)"));
	}

	[Fact]
	public void BackAndStartLeaveAStageForTheCredits()
	{
		Stage();
		Play("1 Joystick1Button6 Joystick1Button7");
		Assert.Equal("Credits", Engine.level);
	}

	[Fact]
	public void LogoBobsAndTheLetterLeavesFadingCopies()
	{
		Program.Start();
		Play("100");
		GameObject copy = Find("Letter(Clone)");
		Assert.True(copy.GetComponent<MovingLetters>().fading);
		Assert.NotEqual(0, Find("Letter").transform.position.x);
		Play("120");
		Assert.DoesNotContain(copy, Engine.objects);
		Assert.True(Find("Logo").transform.position.y < 1.35f);
		Play("190");
		Assert.True(Find("Logo").transform.position.y > 1.9f);
	}
}
