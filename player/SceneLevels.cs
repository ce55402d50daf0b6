using UnityEngine;

/// <summary>
/// The level data of the sixteen environments, the caught fish and objects that match it, and
/// each environment's objectives.
/// </summary>
public static partial class Scene
{
	static void BuildLevels(GameManager pGame, CatchedFishHandlers pCatched)
	{
		// One fish in the water serves every catch: what bit shows only once it is landed.
		GameObject tSwimming = Prefab("SwimmingFish");
		tSwimming.AddComponent<Animation>();
		ChangeFishDir tDirection = tSwimming.AddComponent<ChangeFishDir>();
		tDirection.mFishAnimationController = tSwimming.AddComponent<ChangeAnimationSpeed>();
		GameObject tModel = Sprite(tSwimming, "FishModel");
		tModel.AddComponent<Animation>();
		tModel.AddComponent<FishAnimationController>();

		GameObject[] tObjects = new GameObject[sTreasures.Length];
		for (int i = 0; i < sTreasures.Length; i++)
		{
			tObjects[i] = Caught(sTreasures[i]);
		}
		GameObject[][] tFishes = new GameObject[sEnvironments.Length][];
		pGame._LevelEditor._levelGen = new LevelGen[sEnvironments.Length];
		pGame._QuestDataHandler._EnvType = new EnvQuests[sEnvironments.Length];
		for (int e = 0; e < sEnvironments.Length; e++)
		{
			tFishes[e] = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				// A caught fish hangs on its own line when it is lifted out of the water.
				tFishes[e][i] = Caught(FishNames[e * 6 + i]);
				GameObject tLine = Hidden(Child(tFishes[e][i], "FishLine"));
				tLine.AddComponent<LineRenderer>();
				tFishes[e][i].AddComponent<FishDestroy>()._Thread = tLine;
			}
			pGame._LevelEditor._levelGen[e] = new LevelGen { _enivType = (LevelGen.eEnivType)e, _object = new[] { Level(e, tSwimming) } };
			// Environments 13 and 15 give only rare and very rare fish.
			int[] tGoals = (e == 13 || e == 15) ? new[] { 4, 5, 4 } : new[] { 3, 0, 1 };
			QuestsInfo tQuest = new QuestsInfo { _ObjectNames = new string[3], _DisplayObjective = new string[3], _fishImgs = new Texture2D[3] };
			tQuest._ObjectsTarget = new[] { 1, 2, 3 };
			tQuest._CoinsRange = new[] { 50, 100, 150 };
			tQuest._XpRange = new[] { 10, 20, 30 };
			for (int i = 0; i < 3; i++)
			{
				tQuest._ObjectNames[i] = FishNames[e * 6 + tGoals[i]];
				tQuest._DisplayObjective[i] = "CATCH " + tQuest._ObjectsTarget[i] + " " + tQuest._ObjectNames[i].ToUpper();
				tQuest._fishImgs[i] = Art(tQuest._ObjectNames[i]);
			}
			pGame._QuestDataHandler._EnvType[e] = new EnvQuests { _QuestInfo = tQuest };
		}

		GameObject[] tNone = new GameObject[0];
		pCatched._PondFishes = tFishes[0];
		pCatched._River1Fishes = tFishes[1];
		pCatched._River2Fishes = tFishes[2];
		pCatched._River3Fishes = tFishes[3];
		pCatched._Ocean1Fishes = tFishes[4];
		pCatched._Ocean2Fishes = tFishes[5];
		pCatched._Ocean3Fishes = tFishes[6];
		pCatched._Lake1Fishes = tFishes[7];
		pCatched._Lake2Fishes = tFishes[8];
		pCatched._Lake3Fishes = tFishes[9];
		pCatched._Trpoical1Fishes = tFishes[10];
		pCatched._Trpoical2Fishes = tFishes[11];
		pCatched._Trpoical3Fishes = tFishes[12];
		pCatched._Underground1Fishes = tFishes[13];
		pCatched._Underground2Fishes = tFishes[14];
		pCatched._Underground3Fishes = tFishes[15];
		pCatched._PondObjects = pCatched._River1Objects = pCatched._River2Objects = pCatched._River3Objects = tObjects;
		pCatched._Ocean1Objects = pCatched._Ocean2Objects = pCatched._Ocean3Objects = tObjects;
		pCatched._Lake1Objects = pCatched._Lake2Objects = pCatched._Lake3Objects = tObjects;
		pCatched._Trpoical1Objects = pCatched._Trpoical2Objects = pCatched._Trpoical3Objects = tObjects;
		pCatched._Underground1Objects = pCatched._Underground2Objects = pCatched._Underground3Objects = tNone;
	}

	/// <summary>
	/// One environment's catches: two very common, two common, one rare and one very rare fish,
	/// and the four treasures below environment 13. Fish grow heavier from one environment to the
	/// next. Every catch bites two seconds after the cast and must be hooked within two more.
	/// </summary>
	static ObjectData Level(int pEnv, GameObject pSwimming)
	{
		float k = 1 + pEnv * 0.25f;
		// Rare fish grow much stronger from one environment to the next but only a little faster:
		// from about the eleventh, holding on without a break snaps the line.
		float ks = 1 + pEnv * 0.4f, km = 1 + pEnv * 0.13f;
		int n = pEnv < 13 ? sTreasures.Length : 0;
		string[] f = FishNames;
		int b = pEnv * 6;
		ObjectData d = new ObjectData();
		d._verycommonObject = Fill(2, pSwimming);
		d._verycommfishName = new[] { f[b], f[b + 1] };
		d._veryCommonObjectMinWeight = new[] { 0.5f * k, 0.8f * k };
		d._verycommObjectMaxWeight = new[] { 2 * k, 2.5f * k };
		d._verycommonObjectMinLength = Fill(2, 4 * k);
		d._verycommonObjectMaxLength = Fill(2, 10 * k);
		d._verycommfishShakingSpeed = Fill(2, 1f);
		d._verycommonfishMovingSpeed = Fill(2, 3f);
		d._verycommstrengthPower = Fill(2, 2f);
		d._verycommEscapedTimeRange = Fill(2, 4f);
		d._veryCommGenTimeDelay = Fill(2, 2f);
		d._verycommValueCoinsRange = Fill(2, 10 + 5 * pEnv);
		d._veryCommHookTimeLimit = Fill(2, 2f);

		d._commonObject = Fill(2, pSwimming);
		d._commfishName = new[] { f[b + 2], f[b + 3] };
		d._commonObjectMinWeight = new[] { 1.5f * k, 2 * k };
		d._commonMaxWeight = new[] { 4 * k, 5 * k };
		d._commonObjetcMinLength = Fill(2, 8 * k);
		d._commonObjectMaxLength = Fill(2, 16 * k);
		d._commonfishShakingSpeed = Fill(2, 1.2f);
		d._commonfishMovingSpeed = Fill(2, 3.5f);
		d._commonstrengthPower = Fill(2, 2.5f);
		d._commonEscapedTimeRange = Fill(2, 4f);
		d._commGenTimeDelay = Fill(2, 2f);
		d._commonValueCoinsRange = Fill(2, 25 + 10 * pEnv);
		d._commHookTimeLimit = Fill(2, 2f);

		d._rareObject = Fill(1, pSwimming);
		d._rarefishName = new[] { f[b + 4] };
		d._rareObjectMinWeight = Fill(1, 3 * k);
		d._rareMaxWeight = Fill(1, 8 * k);
		d._rareObjectMinLength = Fill(1, 14 * k);
		d._rareObjectMaxLength = Fill(1, 24 * k);
		d._rarefishShakingSpeed = Fill(1, 1.5f);
		d._rarefishMovingSpeed = Fill(1, 4f * km);
		d._rarestrengthPower = Fill(1, 3f * ks);
		d._rareEscapedTimeRange = Fill(1, 3f);
		d._rareGenTimeDelay = Fill(1, 2f);
		d._rareValueCoinsRange = Fill(1, 60 + 20 * pEnv);
		d._rareHookTimeLimit = Fill(1, 2f);

		d._veryRareObject = Fill(1, pSwimming);
		d._veryRarefishName = new[] { f[b + 5] };
		d._veryRareMinWeight = Fill(1, 6 * k);
		d._veryRareMaxWeight = Fill(1, 15 * k);
		d._veryRareObjectMinLength = Fill(1, 20 * k);
		d._veryRareObjectMaxLength = Fill(1, 40 * k);
		d._veryRarefishShakingSpeed = Fill(1, 2f);
		d._veryRarefishMovingSpeed = Fill(1, 4.5f * km);
		d._veryRarestrengthPower = Fill(1, 3.5f * ks);
		d._veryRareEscapedTimeRange = Fill(1, 3f);
		d._veryRareGenTimeDelay = Fill(1, 2f);
		d._veryRareValueCoinsRange = Fill(1, 120 + 40 * pEnv);
		d._veryRareHookTimeLimit = Fill(1, 2f);

		d._TreasureObject = Fill(n, pSwimming);
		d._TreasureObjectName = n > 0 ? sTreasures : new string[0];
		d._TreasureonObjectMinWeight = Fill(n, 1f);
		d._TreasureObjectMaxWeight = Fill(n, 3f);
		d._TreasureonObjectMinLength = Fill(n, 5f);
		d._TreasureonObjectMaxLength = Fill(n, 10f);
		d._TreasurefishShakingSpeed = Fill(n, 1f);
		d._TreasureonfishMovingSpeed = Fill(n, 3f);
		d._TreasurestrengthPower = Fill(n, 2f);
		d._TreasureEscapedTimeRange = Fill(n, 4f);
		d._TreasureGenTimeDelay = Fill(n, 2f);
		d._TreasureValueCoinsRange = Fill(n, 30);
		d._TreasureHookTimeLimit = Fill(n, 2f);
		return d;
	}

	/// <summary>
	/// A caught fish or object: a prefab named as the catch, showing it.
	/// </summary>
	static GameObject Caught(string pName)
	{
		GameObject tCatch = Prefab(pName);
		tCatch.AddComponent<SpriteRenderer>().sprite = new Sprite { name = pName };
		return tCatch;
	}

	static T[] Fill<T>(int pCount, T pValue)
	{
		T[] tValues = new T[pCount];
		for (int i = 0; i < pCount; i++)
		{
			tValues[i] = pValue;
		}
		return tValues;
	}
}
