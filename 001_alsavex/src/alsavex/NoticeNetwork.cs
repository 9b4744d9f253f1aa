/*
 * Keeps a static notice channel to the server. BeginReceNotify logs in on a new CFDL.CommonFun
 * connection. Before that it does a system login if Defines.net_key is empty, and it takes the
 * user from the stored Auto_Login value. It then waits for any earlier polling thread to end and
 * starts GetNotice on a new thread. GetNotice polls mNetGetPacket and passes each packet to the
 * handler. Between polls it sleeps Interval: 1000 ms normally, 5000 ms after more than 100 idle
 * polls, or 30000 ms in sleep mode. EndRece stops the loop and closes the connection. All the
 * shared state is held in static fields.
 */
using System;
using System.Threading;

using Android.Content;
using Android.Runtime;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Util;

using Newtonsoft.Json;

using alsavex;

namespace alsavex
{
	public class NoticeNetwork
	{

		private static CFDL.CommonFun noticeSocket;
		static Func<string,bool> NotityHandler;
		static Thread threadGetNotice =null;
		/// <summary>
		/// GetNotice keeps running while this flag is true, and both BeginReceNotify and EndRece
		/// clear it.
		/// </summary>
		static bool bGetNotice_=false;

		public static bool isRun=false;
		public static int Interval = 1000;
		/// <summary>
		/// Counts consecutive idle polls, and any received packet resets it.
		/// </summary>
		static int freeCount=0;
		static bool SleepMode=false;


		/// <summary>
		/// 开启服务端消息接收监听
		/// </summary>
		/// <returns>成功返回true  失败返回false</returns>
		public static bool BeginReceNotify(Func<string,bool> notify=null){

			// This is cleared before login so that any running loop starts winding down.
			bGetNotice_ = false;
			NotityHandler = notify;

			Android.Util.Log.Debug ("notice", "login");
			if (! NoticeLogin () ) {
				Android.Util.Log.Debug ("notice", "login error");
				return false;
			};
			Android.Util.Log.Debug ("notice", "GetNotice");
			if (threadGetNotice != null) {

				// The caller blocks until the previous polling thread has exited, which prevents
				// two loops from reading the same static socket.
				while (  threadGetNotice.IsAlive ) {				
					bGetNotice_ = false;
					Thread.Sleep (1000);
				}
			}
			// The flag must be true before Start, or the new loop would exit at once.
			bGetNotice_ = true;
			threadGetNotice = new Thread (GetNotice);
			threadGetNotice.Start ();
			return true;
		}

		/// <summary>
		/// 验证服务端连接
		/// </summary>
		/// <returns><c>true</c> 验证成功, <c>false</c>验证失败.</returns>
		private static bool NoticeLogin(){

			noticeSocket = new CFDL.CommonFun ();
			if (String.IsNullOrWhiteSpace (Defines.net_key)) {
				if(NetworkManager.Login_Sys("admin","admin")!=0) return false;
			}
			Android.Util.Log.Debug ("notice", "Login_Sys ok");

			string auto_login = alsavex.LocalStorage.KeyValues.GetValue ("Auto_Login", ":"); //从本地缓存获取账号密码信息
			var user = "";
			// Auto_Login is read as "user:password", and only the part before the first colon is
			// used. For example, "u1:pw" gives "u1", and the default ":" gives an empty user.
			if (!string.IsNullOrWhiteSpace (auto_login))
				user = auto_login.Substring (0, auto_login.IndexOf (':'));
			NetPackage np = new LoginSysPackage (user,"admin",Defines.net_key , 5);

			CFDL.DataEventArgs oArgs = null;

			Android.Util.Log.Debug("notice",Defines.serverip+":"+Defines.port);
			noticeSocket.mNetCreate(Defines.serverip,Defines.port);

			// Login succeeds only when mNetExecute returns 0. The oArgs result is not examined.
			if (noticeSocket.mNetExecute(300,np.PacketJsonString, ref oArgs) == 0) {
				return true;
			}
			return false;
		}	

		/// <summary>
		/// 定时从服务器获取数据
		/// </summary>
		private  static void GetNotice ()
		{
			int nSocketRet = 0;
			string strNotify = String.Empty;
			try{

				while (bGetNotice_)
				{

					isRun=true;

					// Next(1,20) returns 1 to 19, so this heartbeat log appears about once every
					// 19 polls.
					if (new Random().Next(1,20)==3){
						
						Android.Util.Log.Debug ("notice", System.DateTime.Now.Ticks.ToString());
					
					}


					nSocketRet=noticeSocket.mNetGetPacket(ref strNotify);

					// A return of 259 counts as an idle poll. Any other value resets the counter
					// and hands strNotify to the handler.
					if (nSocketRet == 259) {


						freeCount++;
					} else {

						freeCount=0;
						Android.Util.Log.Debug ("notice", "msg:"+strNotify.ToString ());


						if (NotityHandler != null) {

							try{

								// A handler exception is logged and polling goes on. The handler's
								// bool result is ignored.
								NotityHandler(strNotify);
							}catch(Exception e){

								Android.Util.Log.Debug ("notice", "GetNotice error:"+e.ToString ());
							}

						}

					}


					// The sleep comes before the mode check, so a changed Interval takes effect
					// from the next poll.
					Thread.Sleep (Interval);

					if(!SleepMode){

						// At 1000 ms per poll, 101 idle polls in a row (about 101 s) switch the
						// interval to 5000 ms. The first real packet resets freeCount, and the
						// next check restores 1000 ms. In sleep mode this block is skipped, so
						// 30000 ms stays in force.
						if (freeCount>100){//闲置状态
							SetFreeMode(true);
						}else{			
							SetFreeMode(false);
						}

					}
				}

			}
			catch(Exception e)
			{
				Android.Util.Log.Debug ("notice", "GetNotice:"+e.ToString ());
			}
			finally
			{
				// isRun falls back to false however the loop ends, whether through the flag or an
				// exception.
				isRun=false;
				if(Defines.bDebug ==true) Android.Util.Log.Debug ("notice", "GetNotice : notice end");
			}


		}

		/// <summary>
		/// 模拟进入闲置状态
		/// </summary>
		/// <param name="free">true为闲置状态</param>
		private static void SetFreeMode(bool free){


			if (free) {

				Interval = 5000;
			} else {

				Interval = 1000;
			}
		}

		/// <summary>
		/// 设置进入省电模式(崩溃，需要解决)
		/// </summary>
		/// <param name="sleep">If set to <c>true</c> sleep.</param>
		public static void SetSleepMode(bool sleep){

			SleepMode = sleep;

			if (sleep) {

				Interval = 30000;

			} else {

				Interval = 1000;

				// Leaving sleep mode also zeroes the idle counter, so the free-mode timer starts
				// over.
				SetFreeMode (false);
				freeCount = 0;
			}

		}

		/// <summary>
		/// 关闭socket连接
		/// </summary>
		public static void EndRece()
		{
			Android.Util.Log.Debug ("notice", "EndRece ");
			// Clearing the flag lets the loop exit after its current sleep. The socket is closed
			// and then set to null.
			bGetNotice_ = false;

			if (noticeSocket != null)
			//socket关闭
				noticeSocket.mNetClose ();
			noticeSocket = null;
		}

	}


}
