using System;
using Microsoft.Xna.Framework;

namespace LORVEVIK.Helper
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
	public class TimeHelper : GameComponent
	{
		/// <summary>
		/// 总时间（游戏）
		/// </summary>
		private static double totalGameTime;

		/// <summary>
		/// 总时间（游戏）(ms)
		/// </summary>
		private static double totalGameTimeMs;

		/// <summary>
		/// 滴答时间（游戏）
		/// </summary>
		private static double elapsedGameTime;

		/// <summary>
		/// 滴答时间（游戏）
		/// </summary>
		private static double elapsedGameTimeMs;

		/// <summary>
		/// 总时间（现实)
		/// </summary>
		private static double totalRealTime;

		/// <summary>
		/// 总时间（现实)
		/// </summary>
		private static double totalRealTimeMs;

		/// <summary>
		/// 滴答时间（现实）
		/// </summary>
		private static double elapsedRealTime;

		/// <summary>
		/// 滴答时间（现实）
		/// </summary>
		private static double elapsedRealTimeMs;

		/// <summary>
		/// 总时间（现实)
		/// </summary>
		public static double TotalRealTime { get { return totalRealTime; } }

		/// <summary>
		/// 总时间（现实)
		/// </summary>
		public static double TotalRealTimeMs { get { return totalRealTimeMs; } }

		/// <summary>
		/// 滴答时间（现实）
		/// </summary>
		public static double ElapsedRealTime { get { return elapsedRealTime; } }

		/// <summary>
		/// 滴答时间（现实）
		/// </summary>
		public static double ElapsedRealTimeMs { get { return elapsedRealTimeMs; } }

		/// <summary>
		/// 总时间（游戏）
		/// </summary>
		public static double TotalGameTime { get { return totalGameTime; } }

		/// <summary>
		/// 总时间（游戏）
		/// </summary>
		public static double TotalGameTimeMs { get { return totalGameTimeMs; } }

		/// <summary>
		/// 滴答时间（游戏）
		/// </summary>
		public static double ElapsedGameTime { get { return elapsedGameTime; } }

		/// <summary>
		/// 滴答时间（游戏）
		/// </summary>
		public static double ElapsedGameTimeMs { get { return elapsedGameTimeMs; } }

		/// <summary>
		/// Wall-clock timestamps taken from DateTime.Now. Their difference per Update gives real
		/// elapsed time, independent of XNA's GameTime.
		/// </summary>
		private TimeSpan currentTime;
		private TimeSpan lastTime;

		/// <summary>
		/// 活着时间
		/// </summary>
		public double LiveTime
		{
			// Seconds this instance has run. It is set to 0 in Initialize and grows by the
			// game-time elapsed on each Update.
			get
			{
				return this.liveTime;
			}
			// Setting seconds also sets the milliseconds value, keeping both in step: 2.5 gives
			// 2500.
			set
			{
				this.liveTime = value;
				this.liveTimeMs = value * 1000;
			}
		}
		private double liveTime;

		/// <summary>
		/// 活着时间
		/// </summary>
		public double LiveTimeMs
		{
			get
			{
				return this.liveTimeMs;
			}
			// Setting milliseconds also sets seconds: 1500 gives 1.5.
			set
			{
				this.liveTimeMs = value;
				this.liveTime = value / 1000;
			}
		}
		private double liveTimeMs;

		public TimeHelper(Game game)
			: base(game)
		{
			// The component registers itself, so callers must not add it to Components again.
			game.Components.Add(this);
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			// Both stamps start at the same moment, so the first Update measures only the time
			// since Initialize.
			this.currentTime = new TimeSpan(DateTime.Now.Ticks);
			this.lastTime = new TimeSpan(DateTime.Now.Ticks);

			totalGameTime = 0;
			totalGameTimeMs = 0;

			elapsedGameTime = 0;
			elapsedGameTimeMs = 0;

			totalRealTime = 0;
			totalRealTimeMs = 0;

			elapsedRealTime = 0;
			elapsedRealTimeMs = 0;

			this.liveTime = 0;
			this.liveTimeMs = 0;

			base.Initialize();
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="gameTime"></param>
		public override void Update(GameTime gameTime)
		{
			// The previous stamp must be saved before the new one is read, or the difference would
			// always be zero.
			this.lastTime = this.currentTime;
			this.currentTime = new TimeSpan(DateTime.Now.Ticks);

			#region 计算时间

			totalGameTime = gameTime.TotalGameTime.TotalSeconds;
			totalGameTimeMs = gameTime.TotalGameTime.TotalMilliseconds;

			elapsedGameTime = gameTime.ElapsedGameTime.TotalSeconds;
			elapsedGameTimeMs = gameTime.ElapsedGameTime.TotalMilliseconds;

			// Seconds and milliseconds are added separately, so they can drift slightly apart
			// through rounding.
			this.liveTime += ElapsedGameTime;
			this.liveTimeMs += ElapsedGameTimeMs;

			// Compute the total real time
			totalRealTime += (currentTime - lastTime).TotalSeconds;
			totalRealTimeMs += (currentTime - lastTime).TotalMilliseconds;

			// Compute the elapsed real time
			elapsedRealTime = (currentTime - lastTime).TotalSeconds;
			elapsedRealTimeMs = (currentTime - lastTime).TotalMilliseconds;

			#endregion

			base.Update(gameTime);
		}

		/// <summary>
		/// 每秒帧数
		/// </summary>
		public static double FramesPerSecond
		{
			get
			{
				// Two Updates inside one DateTime.Now tick give a zero difference. 9999 is
				// returned then to avoid dividing by zero.
				if (ElapsedRealTimeMs == 0)
				{
					return 9999;
				}
				else
				{
					// A real frame of 16.67 ms gives about 60.
					return 1000 / ElapsedRealTimeMs;
				}
			}
		}
	}
}
