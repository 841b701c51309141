/*
 * Drives the garage scene, level 2, through its click handler: the saved coin count, which car is
 * focused and turning, the panels as cars are browsed, buying with exactly enough or too few
 * coins, and Play or Escape leaving for levels 3 and 0.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
    static CarSelectionClicksHandler Garage => Find<CarSelectionClicksHandler>("ClicksHandler");

    static MainMenuCarScript Car(int number) => Garage.SelecitonCars[number].GetComponent<MainMenuCarScript>();

    [Fact]
    public void TheGarageShowsTheSavedCoinsAndTurnsTheFirstCar()
    {
        PlayerPrefs.SetInt("Coins", 120);
        Load(2);
        Assert.Equal("120", Garage.CoinsText.text);
        Assert.True(Car(0).IsFocused);
        Host.Run(1);
        // One second of frames turns the focused car by about 30 degrees; the range leaves room
        // for a frame's share either way.
        Assert.InRange(Car(0).transform.eulerAngles.y, 30f, 31f);
    }

    [Fact]
    public void BrowsingFocusesTheNextCarAndStopsAtEitherEnd()
    {
        Load(2);
        CarSelectionClicksHandler garage = Garage;
        garage.GoRight();
        Host.Frame();
        Assert.Equal(1, garage.CurrentCarNumber);
        Assert.Same(Car(1).gameObject, Camera.main.GetComponent<CameraScript>().Target);
        Assert.Same(Car(1).CarNameImage, garage.CarNameImage.sprite);
        Assert.True(garage.LockedPanel.activeSelf);
        Assert.False(garage.NormalPanel.activeSelf);
        Assert.Equal("5", Car(1).PriceVisual.text);
        Assert.False(Car(0).IsFocused);
        Assert.Equal(Quaternion.identity.eulerAngles, Car(0).transform.eulerAngles);
        Assert.True(Camera.main.transform.eulerAngles.y > 0);

        // Two steps left from car 1 end on car 0, and three steps right end on car 2: a step past
        // either end leaves the number as it was.
        garage.GoLeft();
        garage.GoLeft();
        Assert.Equal(0, garage.CurrentCarNumber);
        Assert.True(garage.NormalPanel.activeSelf);
        garage.GoRight();
        garage.GoRight();
        garage.GoRight();
        Assert.Equal(2, garage.CurrentCarNumber);
        Assert.True(Car(2).IsFocused);
    }

    [Fact]
    public void BuyingWithExactlyThePriceUnlocksTheCarForGood()
    {
        PlayerPrefs.SetInt("Coins", 5);
        Load(2);
        Garage.GoRight();
        Garage.Buy();
        Assert.False(Car(1).IsLocked);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("0", Garage.CoinsText.text);
        Assert.True(Garage.NormalPanel.activeSelf);
        // Reloading the scene shows that the unlock was saved, not only set on the car, and that
        // the next car stays locked.
        Load(2);
        Assert.False(Car(1).IsLocked);
        Assert.True(Car(2).IsLocked);
    }

    [Fact]
    public void BuyingWithTooFewCoinsShowsTheLowCoinsDialogForAWhile()
    {
        PlayerPrefs.SetInt("Coins", 4);
        Load(2);
        Garage.GoRight();
        Garage.Buy();
        Assert.True(Car(1).IsLocked);
        Assert.Contains("Sound: RejectBuy", Output);
        Assert.Contains("AdmobAd: interstitial shown", Output);
        Assert.True(Garage.LowCoinsErrorDialog.activeSelf);
        // 4 coins against a price of 5: the dialog is still up after 1.4 seconds and gone by 1.6,
        // and no coins are taken.
        Host.Run(1.4f);
        Assert.True(Garage.LowCoinsErrorDialog.activeSelf);
        Host.Run(0.2f);
        Assert.False(Garage.LowCoinsErrorDialog.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void PlaySavesTheCarAndLoadsTheRaceAndEscapeGoesBack()
    {
        Load(2);
        Garage.GoRight();
        Garage.Play();
        Assert.True(Garage.LoadingText.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Car Number"));
        // Play saves the choice and shows the loading text; level 3 is found loaded after the next
        // frame.
        Host.Frame();
        Assert.Equal(3, Application.loadedLevel);

        Load(2);
        Input.heldKey = KeyCode.Escape;
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }
}
