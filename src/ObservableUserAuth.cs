/*
 * Wraps NCMB user login, sign-up and logout as UniRx observables. Each emits once and completes
 * when the callback error is null, or forwards the error. Each subscription repeats the server
 * call, so subscribing twice to LoginAsync logs in twice.
 */
using System;
using NCMB;
using UnityEngine;
using UniRx;

/// <summary>
/// UtilUserAuthもどき
/// </summary>
public static class ObservableUserAuth {
	/// <summary>
	/// ログイン.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="password">Password.</param>
	public static IObservable<NCMBUser> LoginAsync(String id, String password) {
		return Observable.Create<NCMBUser>(
			observer => {
				NCMBUser.LogInAsync(id, password, (e) =>
					{
						if (e == null)
						{
							//ログインに成功したらログイン後処理を呼ぶ
							observer.OnNext(NCMBUser.CurrentUser);
							// The value emitted above is NCMBUser.CurrentUser, read after the
							// callback reports success.
							observer.OnCompleted();
						} else {
							observer.OnError(e);
						}
					});
				return Disposable.Create(() =>{});
			});
	}

	/// <summary>
	/// サイン.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="password">Password.</param>
	public static IObservable<NCMBUser> SingUpAsync(String id, String password) {
		return Observable.Create<NCMBUser>(
			observer => {
				// A new user is built from id and password on each subscription and is emitted on
				// success.
				NCMBUser user = new NCMBUser ();
				user.UserName = id;
				user.Password = password;

				//ユーザー情報の登録を行う
				user.SignUpAsync(e =>
					{
						if (e == null)
						{
							observer.OnNext(user);
							observer.OnCompleted();
						} else {
							observer.OnError(e);
						}
					});

				return Disposable.Create(() =>{});	
			});
	}
	/// <summary>
	/// ログアウト.
	/// </summary>
	public static IObservable<Unit> LogoutAsync() {
		return Observable.Create<Unit>(
			observer => {
				NCMBUser.LogOutAsync(e =>
					{
						if (e == null)
						{
							// Logout carries no data, so Unit.Default only signals success.
							observer.OnNext(Unit.Default);
							observer.OnCompleted();
						} else {
							observer.OnError(e);
						}
					});
				return Disposable.Create(() =>{});
			});
	}
}
