/*
 * Holds the player's in-memory progress: coin balances and consumable item counts kept as numeric
 * strings and updated through Stringer, a bought-car counter registered with DataHider, and one
 * unlock flag per driver and per car model. Other scripts reach it through the static instance set
 * in Awake, which must run before they use it. Assigning to a count property passes the amount to
 * Stringer.AddToIntString, so the Add methods and ConsumeMoney use the assignment as an amount to
 * apply. ConsumeMoney is the one method here that calls a save, through SaveLoad_Controller.
 * SetCarProperty and CheckUnlockCar map each CarModel member to its own flag, and the two driver
 * methods do the same for DriverName.
 */
using UnityEngine;
using DataHiderTool;

/// <summary>
/// Selectable car variants, each with its own bool flag in PlayerProperty_Controller that is set by
/// SetCarProperty and read by CheckUnlockCar; several flags are spelled differently from their
/// member.
/// </summary>
public enum CarModel
{

    Zhian_ref, Zhian_spider, Zhian_brezil, Renault5_ref, Renault5_PK, Renault5_mario, 
    Peykan_ref, Peykan_taxi, Peykan_javanan, Pride_ref, Pride_frank, Pride_sport,
    VolksWagen_ref, VolksWagen_happy, VolksWagen_turtles, VolksWagen_OP, VolksWagen_Metal, Chevrolet_ref, Chevrolet_redFire, Chevrolet_undertaker, 
    Patrol_ref, Patrol_sonic, Patrol_sport, Patrol_Jungle, Pontiac_ref, Pontiac_pinkPanther, Pontiac_green, Benz_ref,
    Benz_NMD, Benz_black, BMW_ref, BMW_chaplin, BMW_sport, Pegou206_ref, Pegou206_sport, Mvm_ref, Mvm_pink,
    Samand_ref, Samand_fire, Santafe_ref, Santafe_Sport, Porsche911_ref, Porsche911_Sport, Lamburgini_countach, Nissan_gold

}

/// <summary>
/// Hooshang is the first member, so it is the default value of any DriverName field that is never
/// assigned, such as selectedDriver.
/// </summary>
public enum DriverName
{
    Hooshang,
    Obleto,    
    Calbenor
}
                                   
/// <summary>
/// Meant to exist once: Awake overwrites the static instance, so if two are present, instance
/// refers to whichever woke last.
/// </summary>
public class PlayerProperty_Controller : MonoBehaviour
{

    public static PlayerProperty_Controller instance;

    /// <summary>
    /// Each count starts as "0" and is read and changed through Stringer in the properties below;
    /// ResetSessionMoney is the one place that writes one of these strings directly.
    /// </summary>
    private string totalStrMoney = "0";
    /// <summary>
    /// Grows with totalStrMoney in AddMoney but not in AddTotalMoney, and is cleared by
    /// ResetSessionMoney, so it holds only coins added through AddMoney since the last reset.
    /// </summary>
    private string sessionStrMoney = "0";
    private string extraLiveStr = "0";
    private string slowMotionItemStr = "0";
    private string nitroItemStr = "0";
    private string comboItemStr = "0";
    private string coinMagnetItemStr = "0";
    private string superPowerItemStr = "0";
    /// <summary>
    /// Registered with DataHider in Awake; its value is read through CountOfBoughtCars, which
    /// passes the same key to DataHider.GetIntTrueValue.
    /// </summary>
    private int countOfBoughtCars;
    //bools
    private bool driver_hooshang=false,driver_taranhe=false,driver_ghoolam=false;
    /// <summary>
    /// One flag per CarModel member, all false at start; this class only ever sets them to true and
    /// has no method that clears one.
    /// </summary>
    private bool zhian_ref = false, zhian_spider = false, zhian_brazil = false,
            reno_ref = false, reno_pk = false, reno_mario = false,
            peykan_ref = false, peykan_taxi = false, peykan_javanan = false,
            pride_ref = false, pride_frank = false, pride_sport = false,
            volksWagen_ref = false, volksWagen_happy = false, volksWagen_tmnt = false, volksWagen_op = false, volksWagen_Metal = false,
            chevrollet_ref = false, chevrollet_redfire = false, chevrollet_undertaker = false,
            patrol_ref = false, patrol_sonic = false, patrol_sport = false, patrol_Jungle = false,
            pontiac_ref = false, pontiac_pink = false, pontiac_firebird = false,
            benz_ref = false, benz_nmd = false, benz_black = false,
            bmw_ref = false, bmw_charllie = false, bmw_sport = false,
            pegou206_ref = false, pegou206_sport = false,
            mvm_ref = false, mvm_pink = false,
            samand_ref = false, samand_fire = false,
            santafe_ref = false, santafe_Sport = false,
        porsche911_ref = false, porsche911_sport = false, lamburgini_countach = false, nissan_gold = false;
        


    /// <summary>
    /// Static, so the choice is shared by every instance rather than held by one scene object; it
    /// starts as Zhian_ref.
    /// </summary>
    public static CarModel selectedCar = CarModel.Zhian_ref;
    /// <summary>
    /// Left unassigned, so it holds DriverName's zero value, Hooshang.
    /// </summary>
    public static DriverName selectedDriver;

    void Awake()
    {
        instance = this;
        // The key string must match the one CountOfBoughtCars passes to GetIntTrueValue; the
        // second argument is a random integer from Random.Range, whose upper bound is exclusive
        // for ints, so it differs between runs.
        DataHider.HideIntegerVariable("countOfBoughtCar", Random.Range(132131, 79879455), ref countOfBoughtCars);
    }
 
    //Getters Setters
    public int MoneyStr
    {
        get { return Stringer.StringToInt(totalStrMoney); }
        // The setter does not replace the string: it hands the assigned value to
        // Stringer.AddToIntString with the stored string, and every caller in this class treats
        // the assignment as an amount to apply, such as AddMoney's amount and ConsumeMoney's
        // -cost.
        set { Stringer.AddToIntString(ref totalStrMoney, value); }
    }
    public int SessionMoneyStr
    {
        get { return Stringer.StringToInt(sessionStrMoney); }
        set { Stringer.AddToIntString(ref sessionStrMoney, value); }
    }
    /// <summary>
    /// ExtraLive and the item properties below follow the same pattern as MoneyStr, each over its
    /// own string field.
    /// </summary>
    public int ExtraLive
    {
        get { return Stringer.StringToInt(extraLiveStr); }
        set { Stringer.AddToIntString(ref extraLiveStr, value); }
    }
    public int SlowMotionItem
    {

        get { return Stringer.StringToInt(slowMotionItemStr); }
        set { Stringer.AddToIntString(ref slowMotionItemStr, value); }
    }
    public int NitroItem
    {
        get { return Stringer.StringToInt(nitroItemStr); }
        set { Stringer.AddToIntString(ref nitroItemStr, value); }
    }
    public int ComboItem
    {
        get { return Stringer.StringToInt(comboItemStr); }
        set { Stringer.AddToIntString(ref comboItemStr, value); }
    }
    public int CoinMagnetItem
    {
        get { return Stringer.StringToInt(coinMagnetItemStr); }
        set { Stringer.AddToIntString(ref coinMagnetItemStr, value); }
    }
    public int SuperPowerItem
    {
        get { return Stringer.StringToInt(superPowerItemStr); }
        set { Stringer.AddToIntString(ref superPowerItemStr, value); }
    }
    /// <summary>
    /// Read-only; the count only changes through SetCarProperty, which increments the backing field
    /// directly.
    /// </summary>
    public int CountOfBoughtCars
    {
        get { return DataHider.GetIntTrueValue("countOfBoughtCar", ref countOfBoughtCars); }
    }

    #region Add to related variables(use this when those values should be saved in file too)
    /// <summary>
    /// Applies amount to both the lifetime balance and the session total; nothing is saved here.
    /// </summary>
    public void AddMoney(int amount)
    {
        MoneyStr = amount;
        SessionMoneyStr = amount;
    }

    /// <summary>
    /// Changes the lifetime balance only, leaving the session total as it was.
    /// </summary>
    public void AddTotalMoney(int amount)
    {
        MoneyStr = amount;
    }

    /// <summary>
    /// Like the other item Add methods below, this assigns through the property, so amount is
    /// applied to the current count rather than replacing it.
    /// </summary>
    public void AddExtraLive(int amount)
    {
        ExtraLive = amount;
    }

    public void AddNitroItem(int amount)
    {
        NitroItem = amount;
    }

    public void AddComboItem(int amount)
    {
        ComboItem = amount;
    }

    public void AddSlowMotion(int amount)
    {
        SlowMotionItem = amount;

    }

    public void AddCoinMagnet(int amount)
    {
        CoinMagnetItem = amount;

    }

    public void AddSuperPower(int amount)
    {
        SuperPowerItem = amount;

    }

    #endregion

    /// <summary>
    /// Writes the string directly because assigning through SessionMoneyStr would apply the value
    /// to the current total instead of resetting it.
    /// </summary>
    public void ResetSessionMoney()
    {
        sessionStrMoney = "0";
    }

    /// <summary>
    /// Spends cost only if the balance covers it: with 500 coins, cost 200 leaves 300, calls
    /// SaveMoney and returns true; cost 600 returns false and changes nothing. A cost equal to the
    /// balance is allowed and leaves 0.
    /// </summary>
    public bool ConsumeMoney(int cost)
    {
        if (cost <= MoneyStr)
        {
            // Assigning -cost lowers the balance by cost through the adding setter; SaveMoney is
            // called after the deduction, so any balance it reads is the reduced one.
            MoneyStr = -cost;
            SaveLoad_Controller.instance.SaveMoney();
            return true;
        }

        return false;
    }


    /// <summary>
    /// Sets the flag matching name to true; unlocking a driver twice has no further effect, and
    /// nothing here locks a driver again.
    /// </summary>
    public void SetUnlockDriver(DriverName name)
    {
        switch (name)
        {
            case DriverName.Hooshang:
                driver_hooshang = true;
                break;
            case DriverName.Obleto:
                // Obleto maps to the driver_taranhe flag.
                driver_taranhe = true;
                break;

            case DriverName.Calbenor:
                // Calbenor maps to the driver_ghoolam flag.
                driver_ghoolam = true;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Reads the same flags SetUnlockDriver writes; a value cast from outside the enum falls to
    /// default and returns false.
    /// </summary>
    public bool CheckUnlockDriver(DriverName name)
    {
        switch (name)
        {
            case DriverName.Hooshang:
                return driver_hooshang;
            case DriverName.Obleto:
                return driver_taranhe;

            case DriverName.Calbenor:
                return driver_ghoolam;

            default:
                return false;

        }
    }

    #region CarProperty Methods
    /// <summary>
    /// Marks one car as owned and increments countOfBoughtCars. Every CarModel member has a case,
    /// so only a value cast from outside the enum reaches default, which does nothing. Calling it
    /// again for a car already owned leaves the flag true but increments the counter again.
    /// </summary>
    public void SetCarProperty(CarModel carModel)
    {
         switch (carModel)
        {
            case CarModel.Zhian_ref:
                 zhian_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Zhian_spider:
                 zhian_spider = true;
                 countOfBoughtCars++;
                 break;

            // Zhian_brezil maps to the zhian_brazil flag.
            case CarModel.Zhian_brezil:
                 zhian_brazil = true;
                 countOfBoughtCars++;
                 break;

            // The Renault5 members map to the reno flags.
            case CarModel.Renault5_ref:
                 reno_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Renault5_PK:
                reno_pk = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Renault5_mario:
                 reno_mario = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Peykan_ref:
                 peykan_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Peykan_taxi:
                 peykan_taxi = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Peykan_javanan:
                 peykan_javanan = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Pride_ref:
                 pride_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Pride_frank:
                 pride_frank = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Pride_sport:
                 pride_sport = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.VolksWagen_ref:
                 volksWagen_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.VolksWagen_happy:
                 volksWagen_happy = true;
                 countOfBoughtCars++;
                 break;

            // VolksWagen_turtles maps to the volksWagen_tmnt flag.
            case CarModel.VolksWagen_turtles:
                 volksWagen_tmnt = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.VolksWagen_OP:
                 volksWagen_op = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.VolksWagen_Metal:
                volksWagen_Metal = true;
                countOfBoughtCars++;
                break;

            // The Chevrolet members map to the chevrollet flags.
            case CarModel.Chevrolet_ref:
                 chevrollet_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Chevrolet_redFire:
                chevrollet_redfire = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Chevrolet_undertaker:
                 chevrollet_undertaker = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Patrol_ref:
                patrol_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Patrol_sonic:
                 patrol_sonic = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Patrol_sport:
                 patrol_sport = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Patrol_Jungle:
                 patrol_Jungle = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Pontiac_ref:
                 pontiac_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Pontiac_pinkPanther:
                 pontiac_pink = true;
                 countOfBoughtCars++;
                 break;

            // Pontiac_green maps to the pontiac_firebird flag.
            case CarModel.Pontiac_green:
                 pontiac_firebird = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Benz_ref:
                 benz_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Benz_NMD:
                 benz_nmd = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Benz_black:
                 benz_black = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.BMW_ref:
                 bmw_ref = true;
                 countOfBoughtCars++;
                 break;

            // BMW_chaplin maps to the bmw_charllie flag.
            case CarModel.BMW_chaplin:
                 bmw_charllie = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.BMW_sport:
                 bmw_sport = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Pegou206_ref:
                 pegou206_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Pegou206_sport:
                 pegou206_sport = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Mvm_ref:
                 mvm_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Mvm_pink:
                 mvm_pink = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Samand_ref:
                 samand_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Samand_fire:
                 samand_fire = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Santafe_ref:
                 santafe_ref = true;
                 countOfBoughtCars++;
                 break;

            case CarModel.Santafe_Sport:
                 santafe_Sport = true;
                 countOfBoughtCars++;
                 break;


            case CarModel.Porsche911_ref:
                porsche911_ref = true;
                countOfBoughtCars++;
                break;

            case CarModel.Porsche911_Sport:
                porsche911_sport = true;
                countOfBoughtCars++;
                break;

            case CarModel.Lamburgini_countach:
                lamburgini_countach = true;
                countOfBoughtCars++;
                break;

            case CarModel.Nissan_gold:
                nissan_gold = true;
                countOfBoughtCars++;
                break;


            default:
                break;
        }
    }

    /// <summary>
    /// Tests the value against each member in turn and returns the same flag SetCarProperty sets
    /// for it, so the two methods must be changed together when a member is added to CarModel. A
    /// value cast from outside the enum returns false. The Samand checks come before the Mvm ones,
    /// unlike the enum order, which does not change any result.
    /// </summary>
    public bool CheckUnlockCar(CarModel carModel)
    {

        if (carModel == CarModel.Zhian_ref)
            return zhian_ref;
        if (carModel == CarModel.Zhian_spider)
            return zhian_spider;

        if (carModel == CarModel.Zhian_brezil)
            return zhian_brazil;

        if (carModel == CarModel.Renault5_ref)
            return reno_ref;

        if (carModel == CarModel.Renault5_PK)
            return reno_pk;

        if (carModel == CarModel.Renault5_mario)
            return reno_mario;

        if (carModel == CarModel.Peykan_ref)
            return peykan_ref;

        if (carModel == CarModel.Peykan_taxi)
            return peykan_taxi;

        if (carModel == CarModel.Peykan_javanan)
            return peykan_javanan;

        if (carModel == CarModel.Pride_ref)
            return pride_ref;

        if (carModel == CarModel.Pride_frank)
            return pride_frank;

        if (carModel == CarModel.Pride_sport)
            return pride_sport;

        if (carModel == CarModel.VolksWagen_ref)
            return volksWagen_ref;

        if (carModel == CarModel.VolksWagen_happy)
            return volksWagen_happy;

        if (carModel == CarModel.VolksWagen_turtles)
            return volksWagen_tmnt;

        if (carModel == CarModel.VolksWagen_OP)
            return volksWagen_op;

        if (carModel == CarModel.VolksWagen_Metal)
            return volksWagen_Metal;

        if (carModel == CarModel.Chevrolet_ref)
            return chevrollet_ref;

        if (carModel == CarModel.Chevrolet_redFire)
            return chevrollet_redfire;

        if (carModel == CarModel.Chevrolet_undertaker)
            return chevrollet_undertaker;


        if (carModel == CarModel.Patrol_ref)
            return patrol_ref;

        if (carModel == CarModel.Patrol_sonic)
            return patrol_sonic;

        if (carModel == CarModel.Patrol_sport)
            return patrol_sport;

        if (carModel == CarModel.Patrol_Jungle)
            return patrol_Jungle;

        if (carModel == CarModel.Pontiac_ref)
            return pontiac_ref;

        if (carModel == CarModel.Pontiac_pinkPanther)
            return pontiac_pink;

        if (carModel == CarModel.Pontiac_green)
            return pontiac_firebird;


        if (carModel == CarModel.Benz_ref)
            return benz_ref;

        if (carModel == CarModel.Benz_NMD)
            return benz_nmd;

        if (carModel == CarModel.Benz_black)
            return benz_black;


        if (carModel == CarModel.BMW_ref)
            return bmw_ref;

        if (carModel == CarModel.BMW_chaplin)
            return bmw_charllie;

        if (carModel == CarModel.BMW_sport)
            return bmw_sport;

        if (carModel == CarModel.Pegou206_ref)
            return pegou206_ref;

        if (carModel == CarModel.Pegou206_sport)
            return pegou206_sport;

        if (carModel == CarModel.Samand_ref)
            return samand_ref;

        if (carModel == CarModel.Samand_fire)
            return samand_fire;

        if (carModel == CarModel.Mvm_ref)
            return mvm_ref;

        if (carModel == CarModel.Mvm_pink)
            return mvm_pink;


        if (carModel == CarModel.Santafe_ref)
            return santafe_ref;

        if (carModel == CarModel.Santafe_Sport)
            return santafe_Sport;


        if (carModel == CarModel.Porsche911_ref)
            return porsche911_ref;

        if (carModel == CarModel.Porsche911_Sport)
            return porsche911_sport;

        if (carModel == CarModel.Lamburgini_countach)
            return lamburgini_countach;

        if (carModel == CarModel.Nissan_gold)
            return nissan_gold;

        return false;
    }
    #endregion
}
