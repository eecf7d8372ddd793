/*
 * Decides how the player gets logged in. Resolve makes sure the default systems and user profile
 * are initialized, starts the Helpshift manager when it is enabled outside the editor, and hides
 * the loading screen. CheckTransition then returns to the parent path for a logged-in user, after
 * the agreement flow if the agreement has not been accepted. Otherwise it tries an automatic login
 * and, if that fails, sends the flow to LoginMenuState.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Service;
using Solmevio.Trigger;
using Solmevio.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginState : PresentationStateImplementation
{
	[SerializeField]
	private PresentationHostComponent _facebookLoginPresentation;
	[SerializeField]
	private PresentationHostComponent _guestLoginPresentation;
	[SerializeField]
	private PresentationHostComponent _loadDefaultSystemPresentation;
	[SerializeField]
	private PresentationHostComponent m_pAcceptAgreementPresentation;
	
	private RenrenorCodeProfiler m_pCodeProfiler;

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			m_pCodeProfiler = new RenrenorCodeProfiler();

			// The default systems load only for an uninitialized profile, and the profile is
			// initialized only after that sub-presentation has finished.
			if (!ApplicationContextProxy.UserProfile.Initialized)
			{
				yield return status.SetWait(RunSubPresentation.Create(_loadDefaultSystemPresentation).Run("LoadDefaultSystemState"));
				ApplicationContextProxy.UserProfile.Initialize();
			}

			bool bHelpshiftEnabled = MTGPQ.Utilities.GameUtility.GetConfigurationValueBool(MTGPQ.Constants.kHelpshiftEnabledKey);
			if (!Application.isEditor && bHelpshiftEnabled == true)
			{
				Lorrorio.Core.SingletonBehaviour<HelpshiftkManager>.Instance.Initialize();
			}


            ApplicationContextProxy.ShowLoadingScreen(false);

			yield return status.SetBreak();
		}
	}
	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			if (ApplicationContextProxy.UserProfile.IsLoggedIn())
			{
				Boolean bAccepted = ApplicationContextProxy.UserProfile.HasAcceptedAgreement();
				if (bAccepted == false)
					yield return status.SetWait(RunSubPresentation.Create(m_pAcceptAgreementPresentation).Run("AcceptAgreementState"));

				RelativeTarget firstStateTarget = new RelativeTarget();
				firstStateTarget.SetPath(false, Presentation.StatesGuid, "..");
				yield return status.SetReturn(firstStateTarget);
			}
			else
			{
				// Facebook auto-login takes precedence: guest auto-login is tried only when
				// FacebookAutoLogin is false, and with neither flag no login is attempted.
				if (ApplicationContextProxy.UserProfile.FacebookAutoLogin)
					yield return status.SetWait(RunSubPresentation.Create(_facebookLoginPresentation).Run("FacebookLoginState"));
				else if (ApplicationContextProxy.UserProfile.GuestAutoLogin)
					yield return status.SetWait(RunSubPresentation.Create(_guestLoginPresentation).Run("GuestLoginState"));



				// Login state is checked again because the auto-login attempt above may have
				// logged the user in. On success, the same agreement step as in the first branch
				// runs before returning to the parent path.
				if(ApplicationContextProxy.UserProfile.IsLoggedIn())
				{
					Boolean bAccepted = ApplicationContextProxy.UserProfile.HasAcceptedAgreement();
					if (bAccepted == false)
						yield return status.SetWait(RunSubPresentation.Create(m_pAcceptAgreementPresentation).Run("AcceptAgreementState"));

					RelativeTarget firstStateTarget = new RelativeTarget();
					firstStateTarget.SetPath(false, Presentation.StatesGuid, "..");
					yield return status.SetReturn(firstStateTarget);
				}
				else
				{
					RelativeTarget loginMenuStateTarget = new RelativeTarget();
					// Without a login, the target is LoginMenuState instead of the parent path.
					loginMenuStateTarget.SetPath(false, Presentation.StatesGuid, "LoginMenuState");
					yield return status.SetReturn(loginMenuStateTarget);
				}
			}

			
			yield return status.SetRestart();
		}
	}
}
