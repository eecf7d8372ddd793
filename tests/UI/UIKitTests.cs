using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GALROTEC.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.View;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.UI
{
    public class UIKitTests
    {
        private class NumberItem : ItemBase
        {
            public readonly List<int> Assigned = new List<int>();
        }

        private class NumberContainer : UIContainer<int, NumberItem>
        {
            protected override void Assign(NumberItem item, int index)
            {
                item.Assigned.Add(Data[index]);
            }
        }

        private class Caller : MonoBehaviour
        {
            public Target Result;

            public IEnumerator Run(PresentationHostComponent host)
            {
                IEnumerator<Target> run = RunSubPresentation.Create(host).AddParameter("Layout", "ErrorRetryCancel").AddParameter("Title", "Error")
                    .AddParameter("Desc", "The server did not answer").Run("GenericPopupState");
                yield return run;
                Result = run.Current;
            }
        }

        [Fact]
        public void GenericPopupViewShowsThePopupAndItsButtonAnswersTheStateWithTheButtonsName()
        {
            var dispatcher = ScriptableObject.CreateInstance<GenericPopupEventDispatcher>();
            var root = new GameObject("GenericPopup");
            root.SetActive(false);
            var host = root.AddComponent<PresentationHostComponent>();
            var stateObject = new GameObject("GenericPopupState");
            stateObject.transform.SetParent(root.transform);
            var state = stateObject.AddComponent<GenericPopupState>();
            var view = root.AddComponent<UGUIGenericPopupView>();
            SetField(state, "_eventDispatcher", dispatcher);
            SetField(state, "_view", view);
            SetField(view, "_eventDispatcher", dispatcher);
            var caller = root.AddComponent<Caller>();
            root.SetActive(true);

            caller.StartCoroutine(caller.Run(host));
            Assert.True(EngineLoop.RunUntil(() => view.Title != null, 100));
            Assert.Equal("ErrorRetryCancel", view.Layout);
            Assert.Equal("The server did not answer", view.Description);
            EngineLoop.RunFrames(10);
            Assert.Null(caller.Result);

            view.OnButtonClicked(1);
            Assert.True(EngineLoop.RunUntil(() => caller.Result != null, 100));
            Assert.Equal(GenericPopupEvents.Button1.ToString(), caller.Result.Name);
            Assert.Null(host.Presentation.GetCurrentStateName());

            Object.Destroy(root);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void ASelectionListKeepsOneItemForADatumAddedTwiceAndClearsIt()
        {
            var sample = new GameObject("Sample").AddComponent<Lorrorio.UI.UISelectionListItem>();
            var list = new GameObject("List").AddComponent<Lorrorio.UI.UISelectionList>();
            SetField(list, "m_tSampleItem", sample.transform);

            list.AddItem("card_cinder_pup");
            list.AddItem("card_cinder_pup");
            Assert.Single(list.GetItems());

            list.Clear();
            Assert.Empty(list.GetItems());

            Object.Destroy(list.gameObject);
            Object.Destroy(sample.gameObject);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void ListContainerShowsTenItemsWithThreeInstancesAndAssignsOnlyTheOneThatCameIntoView()
        {
            var prefab = new GameObject("Item").AddComponent<NumberItem>();
            var root = new GameObject("List");
            var container = root.AddComponent<NumberContainer>();
            container.ContentRoot = container.RTransform;
            container.Positioning = root.AddComponent<HorizontalListPolicy>();
            container.MaxVisibleCount = 3;
            SetField(container, "_itemPrefab", prefab);
            container.Add(Enumerable.Range(100, 10));
            EngineLoop.RunFrame();

            List<NumberItem> items = root.GetComponentsInChildren<NumberItem>().ToList();
            Assert.Equal(3, items.Count);
            Assert.Equal(new[] { 0, 1, 2 }, items.Select(i => i.Index).OrderBy(i => i));
            // the policy lays the items out from the first, one item's width apart along the container's direction
            Assert.Equal(new[] { 0f, -100f, -200f }, items.OrderBy(i => i.Index).Select(i => i.RTransform.localPosition.x));

            container.NextImmediate();
            EngineLoop.RunFrame();
            Assert.Equal(1, container.GetCurrentIndex());
            Assert.Equal(3, root.GetComponentsInChildren<NumberItem>().Length);
            NumberItem recycled = items.Single(i => i.Index == 3);
            Assert.Equal(new[] { 100, 103 }, recycled.Assigned);
            Assert.All(items.Where(i => i != recycled), i => Assert.Single(i.Assigned));
            Assert.Equal(new[] { 0f, -100f, -200f }, items.OrderBy(i => i.Index).Select(i => i.RTransform.localPosition.x));

            container.GoToElement(9);
            Assert.True(EngineLoop.RunUntil(() => container.GetCurrentIndex() == 9, 100));
            EngineLoop.RunFrames(30);
            Assert.Equal(new[] { 9 }, items.Where(i => i.gameObject.activeSelf).Select(i => i.Index));
            Assert.Equal(109, items.Single(i => i.Index == 9).Assigned.Last());

            Object.Destroy(root);
            Object.Destroy(prefab.gameObject);
            EngineLoop.RunFrame();
        }
    }
}
