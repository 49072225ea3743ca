using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class Championship : MonoBehaviour
{
	public static Team playersTeam, opponentTeam;
	public static int currentStage;
	public static MatchResult lastPlayersMatch;
	public static int lastPlayersMatchStage;

	// stages[0]: the 32 teams in draw order, four per group; stages[1..4]: the playoffs (teams 2k, 2k+1 meet);
	// stages[5]: champion, runner-up
	static List<List<Team>> stages;
	static int round;

	public UnityEvent onStageChanged = new UnityEvent(), onPlayersMatchChanged = new UnityEvent(), onRestart = new UnityEvent();

	void Start()
	{
		if (opponentTeam != null)
		{
			Fire();
		}
	}

	public void SelectGroup(int group)
	{
		List<Team> all = new List<Team>(Resources.LoadAll<Team>("Teams")), teams = new List<Team>();
		playersTeam = all.Find(t => t.teamName == TeamSelection.currentTeam.teamName);
		all.Remove(playersTeam);
		while (all.Count > 0)
		{
			int i = Random.Range(0, all.Count);
			teams.Add(all[i]);
			all.RemoveAt(i);
		}
		teams.Insert(group * 4 + Random.Range(0, 4), playersTeam);
		for (int i = 0; i < teams.Count; i++)
		{
			Team t = teams[i];
			t.teamGroup = i / 4;
			t.games = t.win = t.lose = t.scores = 0;
		}
		stages = new List<List<Team>> { teams };
		round = currentStage = lastPlayersMatchStage = 0;
		lastPlayersMatch = MatchResult.None;
		opponentTeam = Opponent();
		Fire();
	}

	public static void SetPlayersMatch(MatchResult result)
	{
		if (lastPlayersMatch != MatchResult.None)
		{
			return;
		}
		lastPlayersMatch = result;
		lastPlayersMatchStage = currentStage;
		PlayRound();
	}

	public void NextMatch()
	{
		if (lastPlayersMatch == MatchResult.None)
		{
			return;
		}
		lastPlayersMatch = MatchResult.None;
		Advance();
		// Once the player is out, the rest is played at once
		while (currentStage < 5 && !stages[currentStage].Contains(playersTeam))
		{
			PlayRound();
			Advance();
		}
		lastPlayersMatchStage = currentStage;
		if (currentStage < 5)
		{
			opponentTeam = Opponent();
		}
		else
		{
			Team p = playersTeam;
			int place = GetStage().IndexOf(p);
			p.TotalChampionships++;
			if (place == 0)
			{
				p.Total1stPlaces++;
			}
			else if (place == 1)
			{
				p.Total2ndPlaces++;
			}
			else if (place > 1)
			{
				p.Total3rdPlaces++;
			}
		}
		Fire();
	}

	public void Restart()
	{
		opponentTeam = null;
		currentStage = lastPlayersMatchStage = 0;
		lastPlayersMatch = MatchResult.None;
		onRestart.Invoke();
	}

	public List<Team> GetStage()
	{
		List<Team> teams = new List<Team>();
		if (currentStage == 0)
		{
			for (int g = 0; g < 8; g++)
			{
				teams.AddRange(Group(g));
			}
		}
		else
		{
			teams.AddRange(stages[currentStage]);
			if (currentStage > 3)
			{
				teams.AddRange(stages[3].FindAll(t => !teams.Contains(t)));
			}
		}
		return teams;
	}

	void Fire()
	{
		onStageChanged.Invoke();
		onPlayersMatchChanged.Invoke();
	}

	// In group round r the teams at places p and p ^ (r + 1) of a group meet; in the playoffs 2k and 2k + 1
	static int Pairing()
	{
		return currentStage == 0 ? round + 1 : 1;
	}

	static Team Opponent()
	{
		List<Team> teams = stages[currentStage];
		return teams[teams.IndexOf(playersTeam) ^ Pairing()];
	}

	static void PlayRound()
	{
		List<Team> teams = stages[currentStage];
		int x = Pairing();
		for (int i = 0; i < teams.Count; i++)
		{
			if (i < (i ^ x))
			{
				Play(teams[i], teams[i ^ x]);
			}
		}
	}

	// The player's match goes by lastPlayersMatch, the others at random
	static void Play(Team a, Team b)
	{
		if (b == playersTeam)
		{
			b = a;
			a = playersTeam;
		}
		if (a == playersTeam ? lastPlayersMatch != MatchResult.Win : Random.Range(0, 2) == 0)
		{
			Team t = a;
			a = b;
			b = t;
		}
		a.win++;
		a.scores += 3;
		b.lose++;
		a.games++;
		b.games++;
	}

	static void Advance()
	{
		if (currentStage == 0 && ++round < 3)
		{
			return;
		}
		List<Team> last = stages[currentStage], next = new List<Team>();
		if (currentStage == 0)
		{
			// Winner of group g meets the runner-up of group g ^ 1; a group's two teams go to opposite halves
			for (int k = 0; k < 8; k++)
			{
				int g = k % 4 * 2 + k / 4;
				next.Add(Group(g)[0]);
				next.Add(Group(g ^ 1)[1]);
			}
		}
		else
		{
			next = last.FindAll(t => t.win > 0);
			if (currentStage == 4)
			{
				next.AddRange(last.FindAll(t => t.lose > 0));
			}
		}
		foreach (Team t in next)
		{
			t.win = t.lose = 0;
		}
		stages.Add(next);
		currentStage++;
	}

	// A group sorted by points; ties keep the draw order
	static List<Team> Group(int g)
	{
		List<Team> teams = stages[0], group = teams.GetRange(g * 4, 4);
		group.Sort((a, b) => b.scores != a.scores ? b.scores - a.scores : teams.IndexOf(a) - teams.IndexOf(b));
		return group;
	}
}
