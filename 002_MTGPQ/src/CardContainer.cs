/*
 * At start, fills a UI container with 1000 identical sample cards and binds each card item to the
 * data entry at its index.
 */
using UnityEngine;

public class CardContainer : GALROTEC.Flow.UIContainer<CarouselCard, CardItem>
{
    [SerializeField] private Sprite _background;
    [SerializeField] private Sprite[] _mainImage;
    
    protected override void DoStart()
    {
        var newData = new CarouselCard[1000];

        for (int i = 0; i < newData.Length; i++)
        {   
            // i % 2 alternates between the first two sprites, so _mainImage needs at least two
            // entries; for example, card 7 uses index 1.
            newData[i] = new CarouselCard()
            {
                Name = "Card",
                Level = 51,
                Description = "This is a Description",
                Image = _mainImage[i%2],
                Background = _background,
            };
        }
        
        Add(newData);
    }

    protected override void Assign(CardItem item, int index)
    {
        item.Assign(Data[index]);
    }
}
