using System;
using System.Collections.Generic;
using System.Reflection;
using Host;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;
using Xunit;

namespace Tests
{
    public static class Frames
    {
        // Frames with a little real time between them, as the server's answers take real time
        public static bool RunUntil(Func<bool> condition, int frames)
        {
            for (int i = 0; i < frames && !condition(); i++)
            {
                System.Threading.Thread.Sleep(1);
                EngineLoop.RunFrame();
            }
            return condition();
        }

        // A service request run until it ends or the frames run out; its last status
        public static IServiceRequestStatus Run(IEnumerator<IServiceRequestStatus> request)
        {
            RunUntil(() => !request.MoveNext() || request.Current.State != ServiceRequestStatusState.Active, 3000);
            return request.Current;
        }

        // The boot, from a device with no data kept, through the agreement (answered through the generic popup's view) to the main menu
        public static void AcceptTheAgreementToTheMainMenu(Boot boot)
        {
            PlayerPrefs.DeleteAll();
            var main = boot.Presentations["Main"].Presentation;
            var popup = boot.Presentations["GenericPopup"].Presentation;
            var view = boot.Root.GetComponentInChildren<UGUIGenericPopupView>();
            Assert.True(RunUntil(() =>
            {
                if (popup.GetCurrentStateName() == "GenericPopupState" && view.Layout == "AcceptAgreement")
                {
                    view.OnButtonClicked(1);
                }
                return main.GetCurrentStateName() == "MainMenuState";
            }, 6000));
        }

        // A serialized field set as a scene would, before the component wakes
        public static void SetField(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new ArgumentException(name);
        }
    }
}
