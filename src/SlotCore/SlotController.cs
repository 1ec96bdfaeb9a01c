/*
 * Runs one slot-machine screen in three stages. An Enter…Session method stores the Slot, bet
 * tables, view and balance, and copies a starting bet per line and line count into both ValuePair
 * and the slot's credits controller. A Subscribe… method then attaches handlers to the view
 * buttons, the purchase callback and the Slot's static line-win and after-spin events. A
 * Leave…/Exit… method detaches them and loads another scene. A spin is allowed when balance plus
 * the pending win covers bet times lines; a winning spin parks its total in _pending_win and
 * blinks Collect until a risk-window callback or the next accepted spin banks it and sets it back
 * to zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SlotCore
{
    /// <summary>
    /// A plain class, not a MonoBehaviour, so its coroutines run on slotView or _slot and stop when
    /// those objects are destroyed, for example by a scene load.
    /// </summary>
    public class SlotController
    {
        /// <summary>
        /// Source of the bet tables (ReelValues and the accessors that return arrays) and of the
        /// line count that the bet, max-bet and session methods read.
        /// </summary>
        private ReelState RulesGame;
        /// <summary>
        /// Supplies buttons, texts and coroutine hosting; every handler reads it, so it must be set
        /// by an Enter…Session method before any Subscribe… method runs.
        /// </summary>
        private SlotView slotView;
        /// <summary>
        /// Each Enter…Session method replaces this with a new RiskHandler built around the first
        /// active RiskView that FindObjectOfType returns; Unity returns null when no RiskView is
        /// active.
        /// </summary>
        private RiskHandler riskWindow;
        private Slot _slot;
        /// <summary>
        /// Balance store read and written by spins, purchases and win crediting; the money text is
        /// re-read from it after every change.
        /// </summary>
        private IBalance _coin_manager;
        /// <summary>
        /// Win from the last spin that has not yet been banked; 0 means nothing to collect, ends
        /// BlinkCollectButton loops and makes every Collect handler return early.
        /// </summary>
        private int _pending_win;
        /// <summary>
        /// Position in the bet table used by the StepBet… handlers; the SetMaxBet… handlers do not
        /// move it.
        /// </summary>
        private int _bet_index;
        /// <summary>
        /// STANDART or AUTOSPIN; the auto-spin toggles flip it, and AutoSpinRoutine re-reads it
        /// before each spin to decide whether to continue.
        /// </summary>
        private SpinMode _statePressAuto;
        /// <summary>
        /// Bet per line and lines played as this controller sees them; spins are charged betValue ×
        /// linePlay from here, not from the credits controller.
        /// </summary>
        private ValuePair _slot_data;

        /// <summary>
        /// Adds amount, refreshes the money text with the new total and clears the pending win;
        /// SpinQuick calls it to bank the previous win before charging.
        /// </summary>
        public void CreditWinnings(int amount)
        {
            // AddBalance runs before GetBalance so the text shows the balance after crediting.
            _coin_manager.AddBalance(amount);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            _pending_win = 0;
        }

        /// <summary>
        /// Purchase callback: adds a fixed 180 coins whatever prodID holds, then refreshes the
        /// money text.
        /// </summary>
        public void GrantBuyPackSmall(string prodID)
        {
            _coin_manager.AddBalance(180);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
        }

        /// <summary>
        /// Detaches, one for one, every handler that SubscribeAllHandlersFive attaches. OnLineWin
        /// and AfterSpin belong to the Slot type, so they outlive this scene, and a handler left on
        /// them would keep calling into a view that the load destroys.
        /// </summary>
        public void LeaveToLoader()
        {
            slotView.buttonExit.OnClick -= LeaveToLoader;
            slotView.spinButton.OnClick -= SpinStandard;
            slotView.buttonBet.OnClick -= StepBet;
            slotView.buttonMaxBet.OnClick -= SetMaxBet;
            slotView.buttonAuto.OnClick -= ToggleAutoSpin;
            slotView.buttonCollect.OnClick -= CollectWinningsThird;
            slotView.callBackBuy -= GrantBuyPackLarge;
            Slot.OnLineWin -= ShowPayLineBriefly;
            Slot.AfterSpin -= OnSpinWin;
            // Line buttons were bound with plain assignment, not +=, so they are cleared by
            // nulling each OnClick.
            ClearLineButtons();
            // Closes the risk window before the scene changes so it is not left open with a
            // callback into this controller.
            riskWindow.Close();
            // LoadScene without a mode replaces the open scenes, destroying slotView and _slot and
            // with them any blink or auto-spin coroutine that is still running.
            SceneManager.LoadScene("loader");
        }

        /// <summary>
        /// Stop path used by ToggleAutoSpinLocked: besides resetting the mode and the auto button,
        /// it also makes the spin button non-interactable.
        /// </summary>
        private void StopAutoSpinLocked()
        {
            // AutoSpinRoutine sees this only at its next loop check, after its current 3 s wait,
            // so no further spin starts once this runs.
            _statePressAuto = SpinMode.STANDART;
            slotView.GetButtonAuto().ResetAuto();
            slotView.SetSpinInteractable(false);
        }

        /// <summary>
        /// Needs an Enter…Session call first, since it reads _coin_manager, slotView and
        /// _slot_data. The exit button is bound to LeaveToSecondaryScene, which removes
        /// SpinWithPendingClear rather than the SpinBonus attached here.
        /// </summary>
        public void SubscribeButtons()
        {
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            slotView.SetLine(_slot_data.linePlay);
            // Sets the per-line bet as a placeholder; UpdateTotalBet below overwrites textMultiply
            // with bet × lines, so the order of these two writes decides what is shown.
            slotView.textMultiply.text = _slot_data.betValue.ToString();
            slotView.GetButtonExit().OnClick += LeaveToSecondaryScene;
            slotView.spinButton.OnClick += SpinBonus;
            slotView.GetButtonBet().OnClick += StepBetHold;
            slotView.buttonMaxBet.OnClick += SetMaxBetAlt;
            slotView.buttonAuto.OnClick += ToggleAutoSpinIdle;
            slotView.buttonCollect.OnClick += CollectWinsFinal;
            slotView.callBackBuy += GrantBuyPackSmall;
            Slot.OnLineWin += ShowPayLineLong;
            // Uses AddAfterSpin rather than +=; the Leave methods that remove OnSpinWinAmount use
            // the matching RemoveAfterSpin.
            Slot.AddAfterSpin(OnSpinWinAmount);
            // Each line button gets its own closure; calling this again replaces the earlier
            // closures instead of adding to them.
            BindLineButtonsCycle();
            UpdateTotalBet();
            UpdateMinibetTexts();
        }

        /// <summary>
        /// Checks affordability with the pending win counted, asks the slot to spin, and charges
        /// only if the slot accepted. For example, balance 20, pending 40, bet 5 × 10 lines = 50:
        /// 20 + 40 ≥ 50 passes, the 40 is banked (60), then 50 is debited, leaving 10.
        /// </summary>
        private void SpinWithPendingClear()
        {
            if (CanAffordLocked())
            {
                if (_slot.spin(true))
                {
                    // Banking comes before the debit so the debit is taken from balance plus the
                    // previous win, matching what CanAffordLocked allowed; it also zeroes
                    // _pending_win, which stops the blink loop.
                    CreditClearPendingAlt(_pending_win);
                    _coin_manager.AddBalance(-_slot_data.betValue * _slot_data.linePlay);
                    slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
                    GlobalSound.Instance.PlayEffect(SlotCommand.SPIN);
                }
                else
                {
                    // The slot refused the spin, so nothing is charged and the pending win stays
                    // pending.
                    GlobalSound.Instance.ThereIsNoMoney();
                }
            }
        }

        /// <summary>
        /// Reads linesPlayed from the lines controller, puts the first bet-table entry into both
        /// the controller and _slot_data so charged and displayed bets agree, and points
        /// _bet_index at that entry for StepBet.
        /// </summary>
        public void EnterStandardSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            // Stores collaborators first; every later step and handler reads these fields.
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            // A fresh RiskHandler per session; a Collect pressed before this runs would use
            // whatever riskWindow held before.
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.GetReelValues()[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 0;
            // Passes the starting balance to the credits controller through SetCredit; the other
            // Enter methods use SetLocalData or depositCredits here instead.
            _slot.refs.Credits.SetCredit(balance.GetBalance());
        }

        /// <summary>
        /// Like EnterStandardSession, but the starting bet comes from GetBetRates and _bet_index
        /// starts at 1 while entry 0 is loaded, so with a four-entry table the first bet step lands
        /// on entry 2.
        /// </summary>
        public void EnterLineSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.GetBetRates()[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 1;
            // Hands the starting balance to the credits controller through SetLocalData.
            _slot.refs.Credits.SetLocalData(balance.GetBalance());
        }

        /// <summary>
        /// Shows total stake and per-line bet; for betValue 5 and linePlay 10, textMultiply reads
        /// 50 and textBet reads 5.
        /// </summary>
        private void UpdateBetTexts()
        {
            slotView.textMultiply.text = (_slot_data.betValue * _slot_data.linePlay).ToString();
            slotView.textBet.text = _slot_data.betValue.ToString();
        }

        /// <summary>
        /// Bet step accepted while the slot is idle or stopped. The index is bounded by
        /// ReelValues.Length but the values come from GetBetRates and LoadReelValues, so those
        /// arrays need at least as many entries.
        /// </summary>
        private void StepBetHold()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.stopped)
            {
                return;
            }
            // Wrap-around: with four entries, index 3 gives 3 + 1 < 4 false, so the index returns
            // to 0 and the smallest bet is chosen again.
            if (_bet_index + 1 < RulesGame.ReelValues.Length)
            {
                _bet_index++;
            }
            else
            {
                _bet_index = 0;
            }
            // Charged bet and credits-controller bet are read from different accessors; they match
            // only when both arrays hold the same value at this index.
            _slot_data.betValue = RulesGame.GetBetRates()[_bet_index];
            _slot.refs.Credits.betPerLine = RulesGame.LoadReelValues()[_bet_index];
            UpdateBetTexts();
        }

        /// <summary>
        /// Same as EnterLineSession except that the starting balance goes to the credits controller
        /// through SetCredit.
        /// </summary>
        public void EnterDefaultSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.GetBetRates()[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 1;
            _slot.refs.Credits.SetCredit(balance.GetBalance());
        }

        /// <summary>
        /// Detaches the listed handlers, clears line buttons, closes the risk window, then loads
        /// the scene given by name.
        /// </summary>
        public void LeaveToSpinScene()
        {
            slotView.GetButtonExit().OnClick -= ExitToSpinScene;
            slotView.spinButton.OnClick -= SpinDeferred;
            slotView.GetButtonBet().OnClick -= StepBetSnapping;
            slotView.buttonMaxBet.OnClick -= SetMaxBet;
            slotView.GetButtonAuto().OnClick -= ToggleAutoSpin;
            slotView.GetButtonCollect().OnClick -= CollectWinsSimple;
            slotView.callBackBuy -= ChargeBuyPackSmall;
            Slot.OnLineWin -= FlashPayLine;
            Slot.AfterSpin -= OnSpinWinQuiet;
            ClearLineButtons();
            riskWindow.Close();
            SceneManager.LoadScene("Improper (strict) JSON formatting.  First character must be [ or {");
        }

        /// <summary>
        /// Like EnterStandardSession, but the starting balance goes to the credits controller
        /// through depositCredits.
        /// </summary>
        public void EnterDepositSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.GetReelValues()[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 0;
            _slot.refs.Credits.depositCredits(balance.GetBalance());
        }

        /// <summary>
        /// Line-win handler that shows the won lines with displayWinLines and asks CallbackTimer to
        /// run HideLines after the delay passed to it.
        /// </summary>
        private void ShowPayLineTimed(PayLine display, bool playSound)
        {
            _slot.refs.Lines.displayWinLines(display.linesWon);
            CallbackTimer.CallAfter(HideLines, 190f);
        }

        /// <summary>
        /// Banks amount and zeroes the pending win; SpinDeferred calls it before charging, and
        /// CollectWinsDeferred passes it to the risk window as the crediting callback.
        /// </summary>
        public void AddWinningsNow(int amount)
        {
            _coin_manager.AddBalance(amount);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            _pending_win = 0;
        }

        /// <summary>
        /// Line-win handler that flashes the won lines and schedules HideLines through
        /// CallbackTimer.
        /// </summary>
        private void FlashPayLine(PayLine display, bool playSound)
        {
            _slot.refs.Lines.flashLines(display.linesWon);
            CallbackTimer.CallAfter(HideLines, 849f);
        }

        /// <summary>
        /// Keys of lineButtons are line counts; a press selects that count through SelectLinesCycle
        /// and marks it in the view.
        /// </summary>
        private void BindLineButtonsCycle()
        {
            foreach (var item in slotView.lineButtons)
            {
                // Copied into a local so each lambda keeps its own button's line count.
                int line = item.Key;
                // Plain assignment replaces any earlier handler, so binding twice does not make a
                // press fire twice.
                item.Value.OnClick = () =>
                {
                    SelectLinesCycle(line);
                    slotView.SetLine(line);
                };
            }
        }

        /// <summary>
        /// Same binding as BindLineButtonsCycle but routes presses to SelectLines, which steps with
        /// incLinesPlayed and draws with displayLines.
        /// </summary>
        private void BindLineButtons()
        {
            foreach (var item in slotView.lineButtons)
            {
                int line = item.Key;
                item.Value.OnClick = () =>
                {
                    SelectLines(line);
                    slotView.SetLine(line);
                };
            }
        }

        /// <summary>
        /// Same as UpdateBetTexts, but writes the per-line bet to the text returned by
        /// GetTextMinibet.
        /// </summary>
        private void UpdateMinibetTexts()
        {
            slotView.textMultiply.text = (_slot_data.betValue * _slot_data.linePlay).ToString();
            slotView.GetTextMinibet().text = _slot_data.betValue.ToString();
        }

        /// <summary>
        /// Timer target for ShowPayLineLong; clears the lines drawn by showWinLines.
        /// </summary>
        private void HideWinLines()
        {
            _slot.refs.Lines.hideWinLines();
        }

        /// <summary>
        /// The pending win counts as money because every spin handler banks it before debiting.
        /// Balance 30, pending 25, bet 5 × 10 = 50: 55 ≥ 50 returns true; with no pending win, 30
        /// &lt; 50 returns false.
        /// </summary>
        private bool CanAffordSpin()
        {
            if (_coin_manager.GetBalance() + _pending_win >= _slot_data.betValue * _slot_data.linePlay)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Total stake is bet per line × lines; for 2 × 20 it shows 40. Must run after any change
        /// to either value, or the text goes stale.
        /// </summary>
        private void UpdateTotalBet()
        {
            slotView.textMultiply.text = (_slot_data.betValue * _slot_data.linePlay).ToString();
        }

        /// <summary>
        /// Same affordability, bank-then-charge order as SpinWithPendingClear, but starts the slot
        /// with QuickSpin and banks through CreditWinnings.
        /// </summary>
        private void SpinQuick()
        {
            if (CanAffordLocked())
            {
                if (_slot.QuickSpin(false))
                {
                    CreditWinnings(_pending_win);
                    _coin_manager.AddBalance(-_slot_data.betValue * _slot_data.linePlay);
                    slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
                    GlobalSound.Instance.PlayLoop(SlotCommand.SPIN_QUICK);
                }
                else
                {
                    GlobalSound.Instance.ThereIsNoMoney();
                }
            }
        }

        /// <summary>
        /// Flips auto spin; this variant stops through StopAutoSpin, which disables the auto
        /// button.
        /// </summary>
        private void ToggleAutoSpin()
        {
            if (_statePressAuto == SpinMode.STANDART)
            {
                StartAutoSpin();
            }
            else
            {
                StopAutoSpin();
            }
        }

        /// <summary>
        /// Bet step accepted while the slot is idle or playing wins; it reads the value from
        /// LoadReelValues and the credits bet from GetBetRates, and refreshes texts with
        /// UpdateBetTextsAlt.
        /// </summary>
        private void StepBetSnapping()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            if (_bet_index + 1 < RulesGame.GetReelValues().Length)
            {
                _bet_index++;
            }
            else
            {
                _bet_index = 0;
            }
            _slot_data.betValue = RulesGame.LoadReelValues()[_bet_index];
            _slot.refs.Credits.betPerLine = RulesGame.GetBetRates()[_bet_index];
            UpdateBetTextsAlt();
        }

        /// <summary>
        /// Drops every line-button handler so no closure keeps this controller alive after the
        /// scene changes.
        /// </summary>
        private void ClearLineButtons()
        {
            foreach (var item in slotView.lineButtons)
            {
                item.Value.OnClick = null;
            }
        }

        /// <summary>
        /// Blinks Collect every 0.3 s while a win is pending. The condition is checked only after a
        /// full on/off cycle, so the button is left disabled when the loop ends. Each winning spin
        /// starts another instance, and every instance runs until _pending_win is 0.
        /// </summary>
        private IEnumerator BlinkCollectButton()
        {
            while (_pending_win > 0)
            {
                yield return new WaitForSeconds(0.3f);
                slotView.buttonCollect.Activate();
                yield return new WaitForSeconds(0.3f);
                slotView.buttonCollect.Disable();
            }
            // One extra frame before the coroutine ends; by then the button has already been
            // disabled by the last loop pass.
            yield return null;
        }

        /// <summary>
        /// A pending win of 0 means there is nothing to collect. _pending_win is not cleared here: it
        /// stays pending, still blinking and still counted by CanAffordSpin, until the risk window
        /// calls back with the amount to credit.
        /// </summary>
        public void CollectWinnings()
        {
            if (_pending_win == 0)
            {
                return;
            }
            // Resets the slot's win state before the risk window opens; the amount itself is
            // passed on from _pending_win.
            _slot.ResetWin();
            riskWindow.StartRisk(_pending_win, CreditClearPending);
        }

        /// <summary>
        /// Detaches the listed handlers, removes OnSpinWinAmount through RemoveAfterSpin, clears
        /// line buttons, closes the risk window and loads the named scene.
        /// </summary>
        public void LeaveToPackScene()
        {
            slotView.GetButtonExit().OnClick -= UnsubscribeAndLoadZero;
            slotView.spinButton.OnClick -= SpinDeferred;
            slotView.GetButtonBet().OnClick -= StepBetHold;
            slotView.buttonMaxBet.OnClick -= SetMaxBet;
            slotView.buttonAuto.OnClick -= ToggleAutoSpinIdleAlt;
            slotView.GetButtonCollect().OnClick -= CollectWinningsThird;
            slotView.callBackBuy -= ChargeBuyPackFee;
            Slot.OnLineWin -= ShowPayLineBriefly;
            Slot.RemoveAfterSpin(OnSpinWinAmount);
            ClearLineButtons();
            riskWindow.Close();
            SceneManager.LoadScene("PackName");
        }

        /// <summary>
        /// Same guard and crediting callback as CollectWinnings, but opens the risk window through
        /// StartRiskDouble.
        /// </summary>
        public void CollectWinningsAlt()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskDouble(_pending_win, CreditClearPending);
        }

        /// <summary>
        /// After-spin handler: a zero total is ignored; otherwise it stores the win, starts
        /// blinking Collect, plays SlotCommand.NONE once and shows the win.
        /// </summary>
        private void OnSpinWinQuiet(GridPosition display, int linesWon)
        {
            if (display.totalWin == 0)
            {
                return;
            }
            _pending_win = display.totalWin;
            // Every winning spin starts another blink coroutine; all of them end once _pending_win
            // is back to 0.
            slotView.StartCoroutine(BlinkCollectButton());
            GlobalSound.Instance.PlayOnce(SlotCommand.NONE);
            slotView.ShowWin(_pending_win);
        }

        /// <summary>
        /// Purchase callback that subtracts a fixed 40 coins whatever prodID holds, then refreshes
        /// the money text.
        /// </summary>
        public void ChargeBuyPackDebit(string prodID)
        {
            _coin_manager.AddBalance(-40);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
        }

        /// <summary>
        /// Opens the risk window through StartRiskCollect; CreditClearPending banks whatever amount
        /// the window reports and zeroes the pending win.
        /// </summary>
        public void CollectWinningsThird()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskCollect(_pending_win, CreditClearPending);
        }

        /// <summary>
        /// Removes both ShowPayLineLong and ShowPayLineTimed, so the line-win handler attached by
        /// SubscribeButtons and the one attached by SubscribeAllView are both gone before the load.
        /// </summary>
        public void LeaveToSecondaryScene()
        {
            slotView.GetButtonExit().OnClick -= UnsubscribeAndLoadZero;
            slotView.GetSpinButton().OnClick -= SpinWithPendingClear;
            slotView.buttonBet.OnClick -= StepBetSpinning;
            slotView.buttonMaxBet.OnClick -= SetMaxBetAlt;
            slotView.buttonAuto.OnClick -= ToggleAutoSpinLocked;
            slotView.GetButtonCollect().OnClick -= CollectWinsFinal;
            slotView.callBackBuy -= GrantBuyPackLarge;
            Slot.OnLineWin -= ShowPayLineLong;
            Slot.OnLineWin -= ShowPayLineTimed;
            Slot.RemoveAfterSpin(OnSpinWinAmount);
            // Clears line buttons through GetLineButtons rather than the lineButtons field.
            ClearLineButtonsAlt();
            riskWindow.CloseWindow();
            SceneManager.LoadScene("false");
        }

        /// <summary>
        /// Opens the risk window through StartRiskGamble with AddWinningsNow as the callback that
        /// banks the returned amount.
        /// </summary>
        public void CollectWinsDeferred()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskGamble(_pending_win, AddWinningsNow);
        }

        /// <summary>
        /// Banks amount and zeroes the pending win; SpinBonus uses it before charging and
        /// CollectWinsRelay passes it to the risk window.
        /// </summary>
        public void AddWinningsPending(int amount)
        {
            _coin_manager.AddBalance(amount);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            _pending_win = 0;
        }

        /// <summary>
        /// A spin with no win leaves the pending win and the blinking untouched. _pending_win is
        /// overwritten rather than added to, which relies on every spin handler banking the
        /// previous pending win before a new spin starts.
        /// </summary>
        private void OnSpinWin(GridPosition display, int linesWon)
        {
            if (display.totalWin == 0)
            {
                return;
            }
            _pending_win = display.totalWin;
            slotView.StartCoroutine(BlinkCollectButton());
            GlobalSound.Instance.PlaySound(SlotCommand.WIN);
            slotView.ShowWin(_pending_win);
        }

        /// <summary>
        /// Line selection accepted while the slot is idle or playing wins; _slot_data is set
        /// directly, while the credits controller is stepped one line at a time until it agrees.
        /// </summary>
        private void SelectLines(int line)
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            _slot_data.linePlay = line;
            // Ends only when incLinesPlayed reaches the requested count, so every count bound to a
            // button must be reachable by repeated steps from any current value.
            while (_slot.refs.Credits.linesPlayed != line)
            {
                _slot.refs.Credits.incLinesPlayed();
            }
            // The lines are redrawn and the total stake recomputed after the count changes, so 5 ×
            // 9 lines shows 45.
            _slot.refs.Lines.displayLines(line);
            UpdateTotalBet();
        }

        /// <summary>
        /// Flips auto spin; the stop branch also makes the spin button non-interactable through
        /// StopAutoSpinLocked.
        /// </summary>
        private void ToggleAutoSpinLocked()
        {
            if (_statePressAuto == SpinMode.STANDART)
            {
                StartAutoSpin();
            }
            else
            {
                StopAutoSpinLocked();
            }
        }

        /// <summary>
        /// Flips auto spin; starting goes through RestartAutoSpinIdle and stopping through
        /// StopAutoSpinShown.
        /// </summary>
        private void ToggleAutoSpinIdle()
        {
            if (_statePressAuto == SpinMode.STANDART)
            {
                RestartAutoSpinIdle();
            }
            else
            {
                StopAutoSpinShown();
            }
        }

        /// <summary>
        /// Max bet accepted while the slot is idle or waiting: picks the last table entry and the
        /// full line count. _bet_index is not moved, so the next bet step continues from the
        /// previous index.
        /// </summary>
        private void SetMaxBetWaiting()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.waiting)
            {
                return;
            }
            // Last entry is taken from GetReelValues using LoadReelValues' length; both arrays
            // must be the same length for this index to be valid.
            _slot_data.betValue = RulesGame.GetReelValues()[RulesGame.LoadReelValues().Length - 1];
            _slot_data.linePlay = RulesGame.QueryLineCount();
            _slot.refs.Credits.betPerLine = RulesGame.LoadReelValues()[RulesGame.GetBetRates().Length - 1];
            _slot.refs.Credits.linesPlayed = RulesGame.LineCount;
            slotView.SetLine(RulesGame.PeekLineCount());
            UpdateTotalBet();
            UpdateBetTexts();
        }

        /// <summary>
        /// Wires the view like the other Subscribe methods; it reads _slot_data and _coin_manager,
        /// so an Enter…Session call has to come first.
        /// </summary>
        public void SubscribeAllHandlers()
        {
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            slotView.SetLine(_slot_data.linePlay);
            slotView.textMultiply.text = _slot_data.betValue.ToString();
            slotView.GetButtonExit().OnClick += ExitToSpinScene;
            slotView.spinButton.OnClick += SpinBonus;
            slotView.GetButtonBet().OnClick += StepBet;
            slotView.buttonMaxBet.OnClick += SetMaxBet;
            slotView.GetButtonAuto().OnClick += ToggleAutoSpinIdle;
            slotView.GetButtonCollect().OnClick += CollectWinsDeferred;
            slotView.callBackBuy += GrantBuyPackSmall;
            Slot.OnLineWin += ShowPayLineLong;
            // AfterSpin is a Slot-level event, so this subscription stays until a matching removal
            // runs.
            Slot.AfterSpin += OnSpinWinQuiet;
            BindLineButtonsCycle();
            UpdateTotalBet();
            UpdateBetTextsAlt();
        }

        /// <summary>
        /// Loads entry 1 while _bet_index is 0, so the bet table needs at least two entries, and
        /// the first bet step selects index 1 again, leaving the bet unchanged.
        /// </summary>
        public void EnterBetOnlySession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.ReelValues[1];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 0;
            _slot.refs.Credits.SetLocalData(balance.GetBalance());
        }

        /// <summary>
        /// Opens the risk window through StartRiskGamble with CreditClearPending as the crediting
        /// callback.
        /// </summary>
        public void CollectWinningsFifth()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskGamble(_pending_win, CreditClearPending);
        }

        /// <summary>
        /// Detaches the listed handlers, removes OnSpinWinQuiet through RemoveAfterSpin, ends the
        /// risk game and loads the named scene.
        /// </summary>
        public void ExitToSpinScene()
        {
            slotView.buttonExit.OnClick -= LeaveToSecondaryScene;
            slotView.spinButton.OnClick -= SpinStandard;
            slotView.GetButtonBet().OnClick -= StepBetSnapping;
            slotView.buttonMaxBet.OnClick -= SetMaxBetSpinning;
            slotView.GetButtonAuto().OnClick -= ToggleAutoSpin;
            slotView.GetButtonCollect().OnClick -= CollectWinsSimple;
            slotView.callBackBuy -= ChargeBuyPackSmall;
            Slot.OnLineWin -= ShowPayLineLong;
            Slot.RemoveAfterSpin(OnSpinWinQuiet);
            ClearLineButtons();
            riskWindow.ExitRiskGame();
            SceneManager.LoadScene("Spin");
        }

        /// <summary>
        /// Same as CollectWinningsThird but credits through CreditClearPendingAlt.
        /// </summary>
        public void CollectWinsSimple()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskCollect(_pending_win, CreditClearPendingAlt);
        }

        /// <summary>
        /// Like SubscribeAllHandlersFour but with SubscribeAllView's own choices:
        /// LeaveToSecondaryScene for exit, StepBetWrap, SetMaxBetSpinning, CollectWinningsAlt and a
        /// 40-coin charge on purchase.
        /// </summary>
        public void SubscribeAllView()
        {
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            slotView.SetLine(_slot_data.linePlay);
            slotView.textMultiply.text = _slot_data.betValue.ToString();
            slotView.buttonExit.OnClick += LeaveToSecondaryScene;
            slotView.GetSpinButton().OnClick += SpinWithPendingClear;
            slotView.GetButtonBet().OnClick += StepBetWrap;
            slotView.buttonMaxBet.OnClick += SetMaxBetSpinning;
            slotView.buttonAuto.OnClick += ToggleAutoSpinShown;
            slotView.GetButtonCollect().OnClick += CollectWinningsAlt;
            slotView.callBackBuy += ChargeBuyPackDebit;
            Slot.OnLineWin += ShowPayLineTimed;
            Slot.AddAfterSpin(OnSpinWinAmount);
            BindLineButtonsCycle();
            UpdateTotalBet();
            UpdateBetTexts();
        }

        /// <summary>
        /// Max bet accepted while the slot is idle or playing wins, using the same table for both
        /// bets so they agree. With table {1, 2, 5, 10} and 20 lines the stake becomes 200;
        /// _bet_index stays where it was.
        /// </summary>
        private void SetMaxBet()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            // Length − 1 picks the largest entry only if the table is sorted ascending; an empty
            // table would fail here.
            _slot_data.betValue = RulesGame.ReelValues[RulesGame.ReelValues.Length - 1];
            _slot_data.linePlay = RulesGame.LineCount;
            _slot.refs.Credits.betPerLine = RulesGame.ReelValues[RulesGame.ReelValues.Length - 1];
            _slot.refs.Credits.linesPlayed = RulesGame.LineCount;
            slotView.SetLine(RulesGame.LineCount);
            UpdateTotalBet();
            UpdateBetTexts();
        }

        /// <summary>
        /// Purchase callback that adds a fixed 36 coins whatever prodID holds, then refreshes the
        /// money text.
        /// </summary>
        public void GrantBuyPackBonus(string prodID)
        {
            _coin_manager.AddBalance(36);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
        }

        /// <summary>
        /// Stop path that resets the mode and auto button and shows the auto-stop indicator through
        /// SetAutoStopVisible(true).
        /// </summary>
        private void StopAutoSpinShown()
        {
            _statePressAuto = SpinMode.STANDART;
            slotView.GetButtonAuto().ResetAuto();
            slotView.SetAutoStopVisible(true);
        }

        /// <summary>
        /// Line-win handler that draws the won lines with displayLine and hides them with hideLines
        /// through a timer lambda.
        /// </summary>
        private void ShowPayLineBriefly(PayLine display, bool playSound)
        {
            _slot.refs.Lines.displayLine(display.linesWon);
            CallbackTimer.CallAfter(() =>
            {
                _slot.refs.Lines.hideLines();
            }, 1f);
        }

        /// <summary>
        /// Same behaviour as ToggleAutoSpinIdle.
        /// </summary>
        private void ToggleAutoSpinIdleAlt()
        {
            if (_statePressAuto == SpinMode.STANDART)
            {
                RestartAutoSpinIdle();
            }
            else
            {
                StopAutoSpinShown();
            }
        }

        /// <summary>
        /// The mode is set before the coroutine starts because AutoSpinRoutine checks it on entry;
        /// in the other order the loop would end before its first spin.
        /// </summary>
        private void StartAutoSpin()
        {
            _statePressAuto = SpinMode.AUTOSPIN;
            // Hosted on _slot, so the loop stops if the slot object is destroyed, as on a scene
            // load.
            _slot.StartCoroutine(AutoSpinRoutine());
            slotView.buttonAuto.Activate();
            slotView.SetActiveAutoSpin(true);
        }

        /// <summary>
        /// Like EnterStandardSession, but the starting balance goes to the credits controller
        /// through SetLocalData.
        /// </summary>
        public void EnterFastSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.GetReelValues()[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 0;
            _slot.refs.Credits.SetLocalData(balance.GetBalance());
        }

        /// <summary>
        /// After-spin handler like OnSpinWin, but it shows the amount through ShowWinAmount.
        /// </summary>
        private void OnSpinWinAmount(GridPosition display, int linesWon)
        {
            if (display.totalWin == 0)
            {
                return;
            }
            _pending_win = display.totalWin;
            slotView.StartCoroutine(BlinkCollectButton());
            GlobalSound.Instance.PlaySound(SlotCommand.WIN);
            slotView.ShowWinAmount(_pending_win);
        }

        /// <summary>
        /// Bet step accepted while the slot is idle or finished; it reads the value from
        /// PeekReelValues and the credits bet from GetBetRates.
        /// </summary>
        private void StepBetWrap()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.finished)
            {
                return;
            }
            if (_bet_index + 1 < RulesGame.GetReelValues().Length)
            {
                _bet_index++;
            }
            else
            {
                _bet_index = 0;
            }
            _slot_data.betValue = RulesGame.PeekReelValues()[_bet_index];
            _slot.refs.Credits.betPerLine = RulesGame.GetBetRates()[_bet_index];
            UpdateBetTexts();
        }

        /// <summary>
        /// Max bet with the last index taken from one accessor's length and the value from another,
        /// so all the arrays involved must be the same length.
        /// </summary>
        private void SetMaxBetAlt()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            _slot_data.betValue = RulesGame.LoadReelValues()[RulesGame.GetReelValues().Length - 1];
            _slot_data.linePlay = RulesGame.QueryLineCount();
            _slot.refs.Credits.betPerLine = RulesGame.GetBetRates()[RulesGame.LoadReelValues().Length - 1];
            _slot.refs.Credits.linesPlayed = RulesGame.ObtainLineCount();
            slotView.SetLine(RulesGame.PeekLineCount());
            UpdateTotalBet();
            UpdateBetTexts();
        }

        /// <summary>
        /// Same as UpdateBetTexts, but writes the per-line bet through GetTextBet.
        /// </summary>
        private void UpdateBetTextsAlt()
        {
            slotView.textMultiply.text = (_slot_data.betValue * _slot_data.linePlay).ToString();
            slotView.GetTextBet().text = _slot_data.betValue.ToString();
        }

        /// <summary>
        /// Wires the view with UnsubscribeAndLoadZero as exit, SpinWithPendingClear for spin and a
        /// 91-coin charge on purchase, and binds lines through SelectLines.
        /// </summary>
        public void SubscribeAllHandlersFour()
        {
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            slotView.SetLine(_slot_data.linePlay);
            slotView.textMultiply.text = _slot_data.betValue.ToString();
            slotView.buttonExit.OnClick += UnsubscribeAndLoadZero;
            slotView.GetSpinButton().OnClick += SpinWithPendingClear;
            slotView.buttonBet.OnClick += StepBetHold;
            slotView.buttonMaxBet.OnClick += SetMaxBetAlt;
            slotView.GetButtonAuto().OnClick += ToggleAutoSpinShown;
            slotView.buttonCollect.OnClick += CollectWinsFinal;
            slotView.callBackBuy += ChargeBuyPackFee;
            Slot.OnLineWin += ShowPayLineTimed;
            Slot.AfterSpin += OnSpinWinAmount;
            BindLineButtons();
            UpdateTotalBet();
            UpdateBetTexts();
        }

        /// <summary>
        /// Bet step accepted while the slot is idle or playing wins; it takes both bets from
        /// LoadReelValues, so they agree, and refreshes through UpdateMinibetTexts.
        /// </summary>
        private void StepBetSpinning()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            if (_bet_index + 1 < RulesGame.GetReelValues().Length)
            {
                _bet_index++;
            }
            else
            {
                _bet_index = 0;
            }
            _slot_data.betValue = RulesGame.LoadReelValues()[_bet_index];
            _slot.refs.Credits.betPerLine = RulesGame.LoadReelValues()[_bet_index];
            UpdateMinibetTexts();
        }

        /// <summary>
        /// Spin path used by SubscribeAllHandlersFive and by AutoSpinRoutine. If CanAffordSpin
        /// fails nothing happens, not even a sound; if the slot refuses, StopSound runs and nothing
        /// is charged.
        /// </summary>
        private void SpinStandard()
        {
            if (CanAffordSpin())
            {
                if (_slot.spin(false))
                {
                    // Banks the previous win before the stake is taken: balance 100, pending 30,
                    // stake 50 ends at 80.
                    CreditClearPending(_pending_win);
                    _coin_manager.AddBalance(-_slot_data.betValue * _slot_data.linePlay);
                    slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
                    GlobalSound.Instance.PlaySound(SlotCommand.BARABAN);
                }
                else
                {
                    GlobalSound.Instance.StopSound();
                }
            }
        }

        /// <summary>
        /// Purchase callback that subtracts a fixed 91 coins whatever prodID holds, then refreshes
        /// the money text.
        /// </summary>
        public void ChargeBuyPackFee(string prodID)
        {
            _coin_manager.AddBalance(-91);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
        }

        /// <summary>
        /// After-spin handler like OnSpinWin, but it announces through PlayVoice with
        /// SlotCommand.NONE.
        /// </summary>
        private void OnSpinWinVoice(GridPosition display, int linesWon)
        {
            if (display.totalWin == 0)
            {
                return;
            }
            _pending_win = display.totalWin;
            slotView.StartCoroutine(BlinkCollectButton());
            GlobalSound.Instance.PlayVoice(SlotCommand.NONE);
            slotView.ShowWin(_pending_win);
        }

        /// <summary>
        /// Same affordability and bank-then-charge order as SpinStandard, but starts the slot with
        /// BonusSpin and banks the previous win through AddWinningsPending.
        /// </summary>
        private void SpinBonus()
        {
            if (CanAffordSpin())
            {
                if (_slot.BonusSpin(false))
                {
                    AddWinningsPending(_pending_win);
                    _coin_manager.AddBalance(-_slot_data.betValue * _slot_data.linePlay);
                    slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
                    GlobalSound.Instance.PlayOnce(SlotCommand.BONUS_SPIN);
                }
                else
                {
                    GlobalSound.Instance.PlayError();
                }
            }
        }

        /// <summary>
        /// Auto-spin loop: while the mode stays AUTOSPIN it checks the stake, calls SpinStandard,
        /// then waits 3 s.
        /// </summary>
        private IEnumerator AutoSpinRoutine()
        {
            while (_statePressAuto == SpinMode.AUTOSPIN)
            {
                // Checked before each spin with the pending win counted; when short, StopAutoSpin
                // resets the mode and the button, and the routine ends at once.
                if (!CanAffordSpin())
                {
                    StopAutoSpin();
                    yield break;
                }
                // SpinStandard may still refuse if the slot is not ready; the loop then just waits
                // and tries again.
                SpinStandard();
                // The mode is re-read only after this wait, so a stop press takes effect up to 3 s
                // later, with no extra spin made.
                yield return new WaitForSeconds(3f);
            }
        }

        /// <summary>
        /// Banks the pending win and zeroes _pending_win. Zero ends every BlinkCollectButton loop and
        /// makes the collect handlers return early.
        /// </summary>
        public void CreditClearPending(int amount)
        {
            _coin_manager.AddBalance(amount);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            _pending_win = 0;
        }

        /// <summary>
        /// Like EnterSpinSession: first ReelValues entry, index 0, starting balance given through
        /// depositCredits.
        /// </summary>
        public void EnterCreditSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.ReelValues[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 0;
            _slot.refs.Credits.depositCredits(balance.GetBalance());
        }

        /// <summary>
        /// Bet step accepted while the slot is idle or playing wins. Both bets come from ReelValues
        /// at the same index, so with {1, 2, 5, 10} and index 1 a press selects 5, and after 10 it
        /// wraps back to 1.
        /// </summary>
        private void StepBet()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            if (_bet_index + 1 < RulesGame.ReelValues.Length)
            {
                _bet_index++;
            }
            else
            {
                _bet_index = 0;
            }
            _slot_data.betValue = RulesGame.ReelValues[_bet_index];
            _slot.refs.Credits.betPerLine = RulesGame.ReelValues[_bet_index];
            UpdateBetTexts();
        }

        /// <summary>
        /// Max bet using GetReelValues and LoadReelValues with GetBetRates' length, plus three
        /// different line-count accessors; refreshes texts through UpdateMinibetTexts.
        /// </summary>
        private void SetMaxBetSpinning()
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            _slot_data.betValue = RulesGame.GetReelValues()[RulesGame.GetBetRates().Length - 1];
            _slot_data.linePlay = RulesGame.FetchLineCount();
            _slot.refs.Credits.betPerLine = RulesGame.LoadReelValues()[RulesGame.GetBetRates().Length - 1];
            _slot.refs.Credits.linesPlayed = RulesGame.GetLineCount();
            slotView.SetLine(RulesGame.LookupLineCount());
            UpdateTotalBet();
            UpdateMinibetTexts();
        }

        /// <summary>
        /// Same test as CanAffordSpin: balance plus pending win against betValue × linePlay.
        /// </summary>
        private bool CanAffordLocked()
        {
            if (_coin_manager.GetBalance() + _pending_win >= _slot_data.betValue * _slot_data.linePlay)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Purchase callback that adds a fixed 3000 coins whatever prodID holds, then refreshes the
        /// money text.
        /// </summary>
        public void GrantBuyPackLarge(string prodID)
        {
            _coin_manager.AddBalance(3000);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
        }

        /// <summary>
        /// Like EnterSpinSession, but the starting bet comes from GetBetRates.
        /// </summary>
        public void EnterQuietSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.GetBetRates()[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 0;
            _slot.refs.Credits.depositCredits(balance.GetBalance());
        }

        /// <summary>
        /// Opens the risk window through StartRiskHalf with CreditClearPending as the crediting
        /// callback.
        /// </summary>
        public void CollectWinningsGamble()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskHalf(_pending_win, CreditClearPending);
        }

        /// <summary>
        /// Detaches the listed handlers, removes OnSpinWinVoice through RemoveAfterSpin, releases
        /// the risk window and loads the named scene.
        /// </summary>
        public void LeaveToStatusScene()
        {
            slotView.GetButtonExit().OnClick -= LeaveToStatusScene;
            slotView.GetSpinButton().OnClick -= SpinWithPendingClear;
            slotView.GetButtonBet().OnClick -= StepBetWrap;
            slotView.buttonMaxBet.OnClick -= SetMaxBetWaiting;
            slotView.GetButtonAuto().OnClick -= ToggleAutoSpinLocked;
            slotView.GetButtonCollect().OnClick -= CollectWinsRelay;
            slotView.callBackBuy -= ChargeBuyPackSmall;
            Slot.OnLineWin -= ShowPayLineBriefly;
            Slot.RemoveAfterSpin(OnSpinWinVoice);
            ClearLineButtons();
            riskWindow.Release();
            SceneManager.LoadScene("InternetReachabilityVerifier.Status: ");
        }

        /// <summary>
        /// Line-win handler that shows the lines with showWinLines and schedules HideWinLines
        /// through CallbackTimer.
        /// </summary>
        private void ShowPayLineLong(PayLine display, bool playSound)
        {
            _slot.refs.Lines.showWinLines(display.linesWon);
            CallbackTimer.CallAfter(HideWinLines, 1122f);
        }

        /// <summary>
        /// Same behaviour as OnSpinWinQuiet.
        /// </summary>
        private void OnSpinWinQuietAlt(GridPosition display, int linesWon)
        {
            if (display.totalWin == 0)
            {
                return;
            }
            _pending_win = display.totalWin;
            slotView.StartCoroutine(BlinkCollectButton());
            GlobalSound.Instance.PlayOnce(SlotCommand.NONE);
            slotView.ShowWin(_pending_win);
        }

        /// <summary>
        /// Opens the risk window through StartRiskPending with AddWinningsPending as the crediting
        /// callback.
        /// </summary>
        public void CollectWinsRelay()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskPending(_pending_win, AddWinningsPending);
        }

        /// <summary>
        /// Detaches the listed handlers, removes OnSpinWinAmount, clears line buttons, shuts the
        /// risk window down and loads the scene named "0".
        /// </summary>
        public void UnsubscribeAndLoadZero()
        {
            slotView.buttonExit.OnClick -= LeaveToSpinScene;
            slotView.spinButton.OnClick -= SpinQuick;
            slotView.buttonBet.OnClick -= StepBetSpinning;
            slotView.buttonMaxBet.OnClick -= SetMaxBet;
            slotView.GetButtonAuto().OnClick -= ToggleAutoSpinShown;
            slotView.buttonCollect.OnClick -= CollectWinnings;
            slotView.callBackBuy -= GrantBuyPackTiny;
            Slot.OnLineWin -= ShowPayLineTimed;
            Slot.RemoveAfterSpin(OnSpinWinAmount);
            ClearLineButtons();
            riskWindow.Shutdown();
            SceneManager.LoadScene("0");
        }

        /// <summary>
        /// Opens the risk window through StartRiskFinal with CreditClearPending as the crediting
        /// callback.
        /// </summary>
        public void CollectWinsFinal()
        {
            if (_pending_win == 0)
            {
                return;
            }
            _slot.ResetWin();
            riskWindow.StartRiskFinal(_pending_win, CreditClearPending);
        }

        /// <summary>
        /// Banks amount and zeroes the pending win; SpinWithPendingClear and CollectWinsSimple
        /// route crediting through it.
        /// </summary>
        public void CreditClearPendingAlt(int amount)
        {
            _coin_manager.AddBalance(amount);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            _pending_win = 0;
        }

        /// <summary>
        /// Same as SelectLines but steps the credits controller with cycleLinesPlayed and draws
        /// with previewLines; the loop ends only when that count equals line.
        /// </summary>
        private void SelectLinesCycle(int line)
        {
            if (_slot.state != SpinState.idle && _slot.state != SpinState.playingwins)
            {
                return;
            }
            _slot_data.linePlay = line;
            while (_slot.refs.Credits.linesPlayed != line)
            {
                _slot.refs.Credits.cycleLinesPlayed();
            }
            _slot.refs.Lines.previewLines(line);
            UpdateTotalBet();
        }

        /// <summary>
        /// Same flow as SpinWithPendingClear, but banks through AddWinningsNow and plays a
        /// different success or denial sound.
        /// </summary>
        private void SpinDeferred()
        {
            if (CanAffordLocked())
            {
                if (_slot.spin(true))
                {
                    AddWinningsNow(_pending_win);
                    _coin_manager.AddBalance(-_slot_data.betValue * _slot_data.linePlay);
                    slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
                    GlobalSound.Instance.PlayOnce(SlotCommand.SPIN_DEFERRED);
                }
                else
                {
                    GlobalSound.Instance.PlayDenied();
                }
            }
        }

        /// <summary>
        /// Stop path used by ToggleAutoSpin and by AutoSpinRoutine when money runs short; it
        /// disables the auto button and hides the auto-spin display.
        /// </summary>
        private void StopAutoSpin()
        {
            _statePressAuto = SpinMode.STANDART;
            slotView.buttonAuto.Disable();
            slotView.SetActiveAutoSpin(false);
        }

        /// <summary>
        /// Start path for the Idle toggles; as in StartAutoSpin, the mode is set before the
        /// coroutine so its first check passes.
        /// </summary>
        private void RestartAutoSpinIdle()
        {
            _statePressAuto = SpinMode.AUTOSPIN;
            _slot.StartCoroutine(AutoSpinRoutine());
            slotView.GetButtonAuto().SetIdle();
            slotView.SetAutoSpinIndicator(true);
        }

        /// <summary>
        /// Timer target for ShowPayLineTimed and FlashPayLine.
        /// </summary>
        private void HideLines()
        {
            _slot.refs.Lines.hideLines();
        }

        /// <summary>
        /// Flips auto spin; starting goes through StartAutoSpin and stopping through
        /// StopAutoSpinShown.
        /// </summary>
        private void ToggleAutoSpinShown()
        {
            if (_statePressAuto == SpinMode.STANDART)
            {
                StartAutoSpin();
            }
            else
            {
                StopAutoSpinShown();
            }
        }

        /// <summary>
        /// Purchase callback that subtracts a fixed 2 coins whatever prodID holds, then refreshes
        /// the money text.
        /// </summary>
        public void ChargeBuyPackSmall(string prodID)
        {
            _coin_manager.AddBalance(-2);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
        }

        /// <summary>
        /// First ReelValues entry for both bets with _bet_index 0, so index and loaded bet agree
        /// from the start; the starting balance goes through depositCredits.
        /// </summary>
        public void EnterSpinSession(Slot slot, ReelState rulesGame, SlotView sView, IBalance balance)
        {
            _slot = slot;
            RulesGame = rulesGame;
            slotView = sView;
            _coin_manager = balance;
            _slot_data = new ValuePair();
            riskWindow = new RiskHandler(UnityEngine.Object.FindObjectOfType<RiskView>());
            _slot_data.linePlay = _slot.refs.Credits.linesPlayed;
            _slot.refs.Credits.betPerLine = rulesGame.ReelValues[0];
            _slot_data.betValue = _slot.refs.Credits.betPerLine;
            _bet_index = 0;
            _slot.refs.Credits.depositCredits(balance.GetBalance());
        }

        /// <summary>
        /// Counterpart of LeaveToLoader, which removes exactly these handlers; uses the plain
        /// ReelValues-based bet handlers and SelectLines for line buttons.
        /// </summary>
        public void SubscribeAllHandlersFive()
        {
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
            slotView.SetLine(_slot_data.linePlay);
            slotView.textMultiply.text = _slot_data.betValue.ToString();
            slotView.buttonExit.OnClick += LeaveToLoader;
            slotView.spinButton.OnClick += SpinStandard;
            slotView.buttonBet.OnClick += StepBet;
            slotView.buttonMaxBet.OnClick += SetMaxBet;
            slotView.buttonAuto.OnClick += ToggleAutoSpin;
            slotView.buttonCollect.OnClick += CollectWinningsThird;
            slotView.callBackBuy += GrantBuyPackLarge;
            Slot.OnLineWin += ShowPayLineBriefly;
            Slot.AfterSpin += OnSpinWin;
            BindLineButtons();
            UpdateTotalBet();
            UpdateBetTexts();
        }

        /// <summary>
        /// Purchase callback that adds a fixed 1 coin whatever prodID holds, then refreshes the
        /// money text.
        /// </summary>
        public void GrantBuyPackTiny(string prodID)
        {
            _coin_manager.AddBalance(1);
            slotView.moneyDisplay.text = _coin_manager.GetBalance().ToString();
        }

        /// <summary>
        /// Same as ClearLineButtons but reaches the buttons through GetLineButtons; used by
        /// LeaveToSecondaryScene.
        /// </summary>
        private void ClearLineButtonsAlt()
        {
            foreach (var item in slotView.GetLineButtons())
            {
                item.Value.OnClick = null;
            }
        }
    }
}
