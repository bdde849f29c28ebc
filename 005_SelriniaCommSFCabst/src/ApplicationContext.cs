using System;
using System.Collections;

namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// アプリケーションコンテキストクラス
	/// </summary>
	public class ApplicationContext
	{
		#region フィールド
		/// <summary>アプリケーションコンテキストインスタンス</summary>
		private static ApplicationContext instance_=null;

		/// <summary>アプリケーション属性管理</summary>
		private Hashtable	attribute_ = new System.Collections.Hashtable();

		/// <summary>セッションコンテキスト</summary>
		private SessionContext	session_ = null;

		#endregion
		#region メソッド

		/// <summary>
		/// コンストラクタ
		/// インスタンスが作成されている場合は、例外を投げる
		/// </summary>
		public ApplicationContext(){
			// Only one instance may exist; a second constructor call, including one made through
			// Activator, throws.
			if( instance_ != null ){
				throw new InvalidOperationException( "インスタンスは既に生成されています。" );
			}else{
				instance_=this;
			}
		}

		/// <summary>
		/// アプリケーションコンテキストインスタンスを取得するメソッド
		/// </summary>
		public static ApplicationContext GetInstance(){
			// This check is not locked, so two threads arriving at the same time could both try to
			// construct and one would throw.
			if( instance_ == null ){
				// Activator runs the public constructor, which itself assigns instance_, so this
				// assignment stores the same object.
				instance_ = ( ApplicationContext )System.Activator.CreateInstance( typeof( ApplicationContext ) );
			}
			return instance_;
		}

		/// <summary>
		/// セッションを取得する
		/// </summary>
		/// <returns>セッションコンテキストのインスタンス</returns>
		public SessionContext getSession(){
			return session_;
		}

		/// <summary>
		/// セッションを開始（新規に）する
		/// </summary>
		public void startSession(){
			// Each call replaces any earlier session, so attributes stored in the previous session
			// are dropped.
			session_= new SessionContext();
		}

		/// <summary>
		/// セッションを終了（解放）する
		/// </summary>
		public void terminateSession(){
			// After this, getSession returns null until startSession is called again.
			session_= null;
		}

		/// <summary>
		/// アプリケーション属性を取得する
		/// </summary>
		/// <param name="name">属性名称</param>
		/// <returns>objectの属性</returns>
		public object getAttribute(string name){
			// A missing name returns null instead of throwing, because the Hashtable indexer
			// behaves that way.
			return attribute_[name];
		}

		/// <summary>
		/// アプリケーション属性を登録する
		/// </summary>
		/// <param name="name">属性名称</param>
		/// <param name="val">属性</param>
		public void setAttribute(string name, object val){
			// Reads are not locked, only writes. The indexer alone would also add a new key; a
			// null name throws.
			lock(this){
				if(attribute_.ContainsKey(name)){
					attribute_[name] = val;
				}else{
					attribute_.Add(name, val);
				}
			}
		}
		#endregion
	}
}
