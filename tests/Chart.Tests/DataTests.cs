/*
 * Tests the data the chart is built on: tooth numbering in both systems, quadrant and sextant
 * lookups, the mouth state a progress filter builds, dentition changes, saved procedures and
 * multi-codes. The tests that read data run inside a TestData scope. Each loads a second Patient
 * after a change to see what was stored.
 */
using System;
using System.Linq;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.Persist;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class DataTests
	{
		[Fact]
		public void ToothNumberingGoesBothWaysInBothSystems()
		{
			using (new TestData())
			{
				// Position 4 in primary dentition is A and 20 is K. Position 3 has no primary
				// tooth and stays permanent 3, and 33 gives None.
				Assert.Equal(ERallatoToothNumber.Tooth8, MouthFilter.RallatoToothNumber(8, EDentitionState.Permanent));
				Assert.Equal(ERallatoToothNumber.ToothA, MouthFilter.RallatoToothNumber(4, EDentitionState.Primary));
				Assert.Equal(ERallatoToothNumber.ToothK, MouthFilter.RallatoToothNumber(20, EDentitionState.Primary));
				Assert.Equal(ERallatoToothNumber.Tooth3, MouthFilter.RallatoToothNumber(3, EDentitionState.Primary));
				Assert.Equal(ERallatoToothNumber.None, MouthFilter.RallatoToothNumber(33, EDentitionState.Permanent));
				// For every position, the tooth given in primary dentition maps back to the same
				// position, whether that tooth is a letter or a permanent number.
				for (short position = 1; position <= 32; position++)
				{
					Assert.Equal(position, MouthFilter.GetToothPosition(MouthFilter.RallatoToothNumber(position, EDentitionState.Primary)));
				}
				// The tables line up by index: universal 1 is FDI 18 and K is 75. Without a system
				// argument, the strings come out universal.
				string[] universal = { "1", "16", "17", "32", "A", "J", "K", "T" };
				string[] fdi = { "18", "28", "38", "48", "55", "65", "75", "85" };
				ERallatoToothNumber[] teeth = { ERallatoToothNumber.Tooth1, ERallatoToothNumber.Tooth16, ERallatoToothNumber.Tooth17, ERallatoToothNumber.Tooth32, ERallatoToothNumber.ToothA, ERallatoToothNumber.ToothJ, ERallatoToothNumber.ToothK, ERallatoToothNumber.ToothT };
				for (int i = 0; i < teeth.Length; i++)
				{
					Assert.Equal(universal[i], MouthFilter.GetToothString(teeth[i]));
					Assert.Equal(fdi[i], MouthFilter.GetToothString(teeth[i], EToothNumberingSystem.FDI));
				}
				Assert.Equal("11", MouthFilter.GetToothString(ERallatoToothNumber.Tooth8, EToothNumberingSystem.FDI));
				Assert.Equal("", MouthFilter.GetToothString(ERallatoToothNumber.None));
			}
		}

		[Fact]
		public void QuadrantSextantAndIncisorFollowThePosition()
		{
			// Positions 8 and 9, and 24 and 25, fall in different quadrants, and 0 has none. The
			// pairs 5/6, 11/12, 21/22 and 27/28 straddle the edges of the anterior sextants.
			Assert.Equal(new[] { EProcedureQuadrant.UpperRight, EProcedureQuadrant.UpperLeft, EProcedureQuadrant.LowerLeft, EProcedureQuadrant.LowerRight, EProcedureQuadrant.None },
				new short[] { 8, 9, 24, 25, 0 }.Select(p => MouthFilter.Quadrant(p)).ToArray());
			Assert.Equal(new[] { EProcedureSextant.UpperRight, EProcedureSextant.UpperAnterior, EProcedureSextant.UpperAnterior, EProcedureSextant.UpperLeft, EProcedureSextant.LowerLeft, EProcedureSextant.LowerAnterior, EProcedureSextant.LowerAnterior, EProcedureSextant.LowerRight },
				new short[] { 5, 6, 11, 12, 21, 22, 27, 28 }.Select(p => MouthFilter.Sextant(p)).ToArray());
			// Permanent 7 and primary O count as incisors, while 6 and C do not.
			Assert.True(MouthFilter.IsIncisor(ERallatoToothNumber.Tooth7));
			Assert.True(MouthFilter.IsIncisor(ERallatoToothNumber.ToothO));
			Assert.False(MouthFilter.IsIncisor(ERallatoToothNumber.Tooth6));
			Assert.False(MouthFilter.IsIncisor(ERallatoToothNumber.ToothC));
		}

		[Fact]
		public void MouthStateHoldsTheWorkTheFilterLetsThrough()
		{
			using (new TestData())
			{
				Patient patient = new Patient();
				ProgressFilter filter = new ProgressFilter(patient.Progress.Items);
				filter.SetToDefaultChartingState();
				int changes = 0;
				// Changes are counted around Select, which shows that loading a patient raises
				// Changed on the mouth state.
				filter.MouthFilter.Changed += delegate { changes++; };
				patient.Select(1);
				Assert.True(changes > 0);
				// The same MouthState object is read after every later filter change, so the state
				// updates in place.
				MouthState mouth = filter.MouthFilter;
				Assert.True(mouth[1].Missing);
				ToothWork filling = mouth[3].Work.Single();
				Assert.Equal(EChartStatus.Completed, filling.Status);
				Assert.Equal(ESurfaces.Mesial | ESurfaces.Occlusal, filling.Surfaces);
				// Tooth 30 has more than one item, so the crown is picked out by its paint type.
				ToothWork crown = mouth[30].Work.Single(w => w.PaintType == EPaintType.Crown);
				Assert.Equal(SurfaceRestorationFlags.CuspMesiobuccal | SurfaceRestorationFlags.CuspDistobuccal, crown.RestorationFlags);
				Assert.Equal(new[] { EChartStatus.Condition, EChartStatus.TreatmentPlanned }, mouth[19].Work.Select(w => w.Status).ToArray());
				Assert.Equal(EChartStatus.ExistingOther, mouth[21].Work.Single().Status);

				// With invalid conditions viewed with existing work, tooth 3's completed filling
				// is read as ExistingCurrent.
				filter.ViewInvalidCondition = EViewInvalidCondition.ViewWithExisting;
				Assert.Equal(EChartStatus.ExistingCurrent, mouth[3].Work.First().Status);
				filter.ViewExistingWork = false;
				Assert.Single(mouth[3].Work);
				// This from date removes tooth 3's work and tooth 1's missing state, and
				// DateTime.MinValue then lifts the lower bound.
				filter.FromDate = new DateTime(2023, 1, 1);
				Assert.Empty(mouth[3].Work);
				Assert.False(mouth[1].Missing);
				filter.FromDate = DateTime.MinValue;
				// Filtering by one provider leaves that provider's MOD work on 14 and nothing on
				// 3.
				filter.ViewProviders = new[] { RallatoSysCache.Users.FindById("BOKAFOR") };
				Assert.Equal("MOD", mouth[14].Work.Single().Item.Surface);
				Assert.Empty(mouth[3].Work);
				filter.ViewProviders = null;
				// Viewing by selected tooth 19 keeps its two items and empties 30, and
				// FilteredItems holds items 11 and 13 in that order.
				filter.ViewBySelectedTeeth = new[] { ERallatoToothNumber.Tooth19 };
				Assert.Equal(2, filter.MouthFilter[19].Work.Length);
				Assert.Empty(mouth[30].Work);
				Assert.Equal(new[] { 11, 13 }, filter.FilteredItems.Select(i => i.ItemId));

				// The filter is reset before patient 2 is loaded. That patient's position 20 is
				// primary K with a crown, while 8 stays permanent.
				filter.SetToDefaultChartingState();
				patient.Select(2);
				Assert.Equal(ERallatoToothNumber.ToothK, mouth[20].ToothNumber);
				Assert.Equal("K", mouth[20].ToothString);
				Assert.Equal(EPaintType.Crown, mouth[20].Work.Single().PaintType);
				Assert.Equal(ERallatoToothNumber.Tooth8, mouth[8].ToothNumber);
			}
		}

		[Fact]
		public void DentitionChangesFollowTheRulesAndAreSaved()
		{
			using (new TestData())
			{
				Patient patient = new Patient();
				patient.Select(1);
				// The same DentitionInfo object is used through Refresh and Clear below.
				DentitionInfo dentition = patient.Progress.Dentition;
				Assert.False(dentition.HasPrimaryTeeth());
				// Position 3 has no primary tooth, so its toggle fails. Position 5 turns primary
				// as of now, while a day earlier it reads permanent.
				Assert.False(dentition.SetDentition(3, EDentitionChangeRequest.ToggleDentition));
				Assert.True(dentition.SetDentition(5, EDentitionChangeRequest.ToggleDentition));
				Assert.Equal(EDentitionState.Primary, dentition.GetDentitionState(5, DateTime.Now));
				Assert.Equal(EDentitionState.Permanent, dentition.GetDentitionState(5, DateTime.Now.AddDays(-1)));
				// Toggle turns a primary 5 missing. A PrimaryDentition request on the missing
				// tooth is refused, and a second Toggle makes it primary again.
				Assert.True(dentition.SetDentition(5, EDentitionChangeRequest.Toggle));
				Assert.Equal(EDentitionState.Missing, dentition.GetDentitionState(5, DateTime.Now));
				Assert.False(dentition.SetDentition(5, EDentitionChangeRequest.PrimaryDentition));
				Assert.True(dentition.SetDentition(5, EDentitionChangeRequest.Toggle));
				Assert.Equal(EDentitionState.Primary, dentition.GetDentitionState(5, DateTime.Now));

				// Setting all teeth primary changes only positions that have a primary tooth: 29
				// turns primary and 30 stays permanent, still after Refresh.
				Assert.True(dentition.SetDentitionForAllTeeth(EDentitionChangeRequest.PrimaryDentition));
				patient.Refresh();
				Assert.Equal(EDentitionState.Primary, dentition.GetDentitionState(29, DateTime.Now));
				Assert.Equal(EDentitionState.Permanent, dentition.GetDentitionState(30, DateTime.Now));
				Assert.True(dentition.SetDentitionForAllTeeth(EDentitionChangeRequest.AdultDentition));
				Assert.False(dentition.HasPrimaryTeeth());
				// After Clear(false), a change for all teeth returns false.
				patient.Clear(false);
				Assert.False(dentition.SetDentitionForAllTeeth(EDentitionChangeRequest.Toggle));
			}
		}

		[Fact]
		public void ProcedureSurfacesAndAddRoundTrip()
		{
			using (new TestData())
			{
				Patient patient = new Patient();
				patient.Select(1);
				ProgressItems items = patient.Progress.Items;
				int events = 0;
				items.ItemsChangedEvent += delegate { events++; };
				// The lookup ignores case: "d2160" finds the code later read back as D2160.
				ProcedureCodeRecord code = RallatoSysCache.ProcedureCodes.LookUpByADACode("d2160");
				// While events are suspended, the two adds raise no ItemsChangedEvent, and
				// ResumeEvents then raises exactly one.
				items.SuspendEvents();
				ProcedureContainer filling = ProcedureContainer.SetupCreateContainer(patient, code.CodeId, EChartStatus.TreatmentPlanned, ERallatoToothNumber.Tooth9, ERallatoToothNumber.Tooth9);
				// Mesial takes a number, with 1 setting the surface. On tooth 9, occlusal prints
				// as I, so the string is MIF.
				filling.Mesial = 1;
				filling.Occlusal = true;
				filling.Facial = true;
				Assert.Equal("MIF", filling.Surface);
				// SetSurfaces replaces every surface from a string of any case: "dol" clears
				// mesial and facial and sets distal, occlusal and lingual.
				filling.SetSurfaces("dol");
				Assert.Equal(0, filling.Mesial);
				Assert.True(filling.Distal && filling.Occlusal && filling.Lingual && !filling.Facial);
				filling.DbAdd(patient, "BOKAFOR");
				// A quadrant procedure has tooth range 0 to 0, and its quadrant goes in
				// SetSurfaces' first argument. It reads LL and affects positions 17 to 24, which
				// is Range(17, 8).
				ProcedureContainer quad = ProcedureContainer.SetupCreateContainer(patient, RallatoSysCache.ProcedureCodes.LookUpByADACode("D4341").CodeId, EChartStatus.Completed, 0, 0);
				quad.SetSurfaces((short)EProcedureQuadrant.LowerLeft, false, false, false, false, false);
				quad.DbAdd(patient, "AMARLOW");
				Assert.Equal(0, events);
				items.ResumeEvents();
				Assert.Equal(1, events);

				Patient again = new Patient();
				again.Select(1);
				// The saved copy is found by the ItemId the filling holds after DbAdd.
				ProcedureContainer saved = again.Progress.Items.OfType<ProcedureContainer>().Single(p => p.ItemId == filling.ItemId);
				Assert.Equal("DOL", saved.Surface);
				Assert.Equal("D2160", saved.AdaCode);
				Assert.Equal("TP", saved.StatusString);
				Assert.Equal("9", saved.ToothString);
				Assert.Equal("BOKAFOR", saved.ProviderId);
				Assert.Equal(ERallatoToothNumber.Tooth9, saved.RangeStart);
				Assert.Equal("LL", again.Progress.Items.OfType<ProcedureContainer>().Single(p => p.ItemId == quad.ItemId).ToothString);
				Assert.Equal(Enumerable.Range(17, 8), quad.AffectedTeeth.Select(t => (int)t));

				// The flag is changed and saved through the copy loaded by again. After Refresh
				// the first patient lists it among in-progress items and not among completed ones.
				saved.SurfaceRestorationCustomizationFlags = SurfaceRestorationFlags.PitDistal;
				saved.DbUpdate(again);
				patient.Refresh();
				Assert.Contains(patient.Progress.Items.LoadByFilter(Progress.EProgressFilterMask.InProgressIncOrtho).Cast<ProcedureContainer>(), p => p.ItemId == saved.ItemId && p.SurfaceRestorationCustomizationFlags == SurfaceRestorationFlags.PitDistal);
				Assert.DoesNotContain(patient.Progress.Items.LoadByFilter(Progress.EProgressFilterMask.CompleteIncOrtho).Cast<ProcedureContainer>(), p => p.ItemId == saved.ItemId);
			}
		}

		[Fact]
		public void MultiCodesLoadWithTheirSubCodes()
		{
			using (new TestData())
			{
				// The code "bridge" loads one multi-code of type 1, whose sub-codes resolve to
				// D6240 and D6750 in that order.
				EntityCollection bridges = MultiCodeRecord.LoadByADACode("bridge");
				MultiCodeRecord bridge = (MultiCodeRecord)bridges[0];
				Assert.Equal(1, bridges.Count);
				Assert.Equal(1, bridge.Type);
				Assert.Equal(new[] { "D6240", "D6750" }, bridge.SubCodes.Select(s => new ProcedureCodeRecord(s.CodeId).ADACode));
				// SRP4 has four sub-codes, and the third is for the lower left quadrant with no
				// surface selected.
				MultiCodeRecord srp = (MultiCodeRecord)MultiCodeRecord.LoadByADACode("SRP4")[0];
				Assert.Equal(4, srp.NumOfCodes);
				Assert.Equal(EProcedureQuadrant.LowerLeft, srp.SubCodes[2].Quadrant);
				Assert.False(srp.SubCodes[2].SurfaceSelected());
				// A plain procedure code gives no multi-code, and a record built for id 9999 has
				// CodeId 0.
				Assert.Equal(0, MultiCodeRecord.LoadByADACode("D2140").Count);
				Assert.Equal(0, new ProcedureCodeRecord(9999).CodeId);
			}
		}
	}
}
