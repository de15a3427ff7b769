namespace EVTETOR{
	public enum MapItemCategory{
		ObstacleBarrel,
		ObstacleWall,
		ItemChest,
		ItemKhungThanh,
		ItemQuaBong
	}
	public enum EffectCategory{
		CollectBall,
		ColliderChest,
		ColliderObstacle,
		Player_Die,
		Player_Jumps
	}
	//The Animator's integer "state" takes these values in this order
	public enum PlayerStatus{
		Idle,
		Run,
		Jump,
		Flick,
		Dealth
	}
	//Each value names the AudioClip that SoundControl plays for it
	public enum CATEGORYSOUND{
		FX_ButtonClick,
		FX_ShowPanel,
		FX_Jump,
		FX_Flick,
		FX_FlyBall,
		FX_CollectBall,
		FX_ColliderChest,
		FX_ColliderGoal,
		FX_ColliderBarrel,
		FX_ColliderWall,
		FX_Die
	}
}
