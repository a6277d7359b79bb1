/*
 * Supplies WPF converters that turn form inputs into clinical text, computed figures and highlight
 * brushes. Each multi-value converter reads its values[] entries by fixed position, calls ToString
 * on them and parses the result, so a binding must supply its values in that index order, and a
 * null entry throws. Two diagnosis converters walk the same ordered chain of glucose rules and,
 * for the same branch, return a title and an action text. Thresholds come from Config and are
 * converted to double on every call. Several brush converters test for the same strings the text
 * converters return, such as "Molto Alto" or "70", and every ConvertBack except the date picker's
 * throws NotSupportedException.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
  public partial class QuickDiabeteForm : Window
  {

  }

  /// <summary>
  /// Maps glucose inputs to a diagnosis title by testing ordered rules and returning on the first
  /// match, so moving a rule changes which label wins when ranges overlap;
  /// textBlockDiagnosiConverter follows the same branch order.
  /// </summary>
  public class textBlockDiagnosiTitoloConverter : System.Windows.Data.IMultiValueConverter
  {
    /// <summary>
    /// Reads values[0] and values[1] as booleans, values[2] to values[4] and values[6] as doubles,
    /// values[5] as text and values[7] as a boolean; a failed parse gives false or 0 and clears the
    /// matching _flag, so an unparsed reading never meets any threshold.
    /// </summary>
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      bool random_flag = false;
      bool fpg_general_flag = false;
      double glicemia_random;
      double glicemia_fpg;
      double glicemia_2h;
      string ridotta_mobilita = values[5].ToString();

      bool.TryParse(values[0].ToString(), out random_flag);
      bool.TryParse(values[1].ToString(), out fpg_general_flag);
      bool glicemia_random_flag = double.TryParse(values[2].ToString(), out glicemia_random);
      bool glicemia_fpg_flag = double.TryParse(values[3].ToString(), out glicemia_fpg);
      bool glicemia_2h_flag = double.TryParse(values[4].ToString(), out glicemia_2h);
      double dose_metformina;
      bool dose_metformina_flag = double.TryParse(values[6].ToString(), out dose_metformina);
      bool diabete_noto;
      bool.TryParse(values[7].ToString(), out diabete_noto);

      // A true values[7] outranks every glucose reading and returns the diabetes title at once.
      if(diabete_noto) {
        return "DIABETE MELLITO";
      }

      // 1)
      if ((glicemia_fpg_flag && glicemia_fpg > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG)) ||
          (ridotta_mobilita != string.Empty) ||
          (dose_metformina_flag && dose_metformina > 0))
      {
        // Any non-empty values[5] text counts here, whatever it says, and so does any positive
        // dose in values[6], even when no glucose value was entered.
        return "DIABETE MELLITO";
      }

      // 2)
      if (glicemia_fpg_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG))
      {
        // An FPG in the MED..MAX band with a 2h value below MED_1 returns an empty title; rule 6a
        // below returns the same result for a low 2h value at any FPG.
        if (glicemia_2h_flag && glicemia_2h < System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO))
        {
          return "";
        }
      }
      // 3)
      if (glicemia_fpg_flag)
      {
        if (glicemia_2h_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG) &&
          glicemia_2h >= System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO))
        {
          // Needs both readings: for example an FPG inside MED..MAX together with a 2h value
          // inside MED_1..MED_2, both bounds inclusive, gives the IFG title.
          return "Alterata glicemia a digiuno IFG";
        }
      }
      // 4)
      if (glicemia_fpg_flag)
      {
        if (glicemia_2h_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG) &&
          glicemia_2h > System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
        {
          // The lower 2h bound is exclusive, so a 2h value exactly equal to MED_VALUE_2 was
          // already caught by rule 3.
          return "Ridotta tolleranza al glucosio";
        }
      }

      // 5)
      if (glicemia_fpg_flag)
      {
        if (glicemia_2h_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG) &&
          glicemia_2h > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
        {
          // An FPG in the MED..MAX band with a 2h value above MAX_VALUE_GLICEMIA_POST_CARICO.
          return "DIABETE MELLITO";
        }
      }

      //6 a)
      if (glicemia_2h_flag && glicemia_2h < System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO))
      {
        // Rules 6a to 6d judge the 2h value alone and are reached when FPG is missing or lies
        // outside MED..MAX; a 2h value present here always matches one of the four, so the
        // FPG-only rules below run only when the 2h value did not parse.
        return "";
      }

      //6 b)
      if (glicemia_2h_flag && glicemia_2h >= System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO))
      {
        return "Alterata glicemia a digiuno IFG";
      }

      //6 c)
      if (glicemia_2h_flag && glicemia_2h > System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
      {
        return "Ridotta tolleranza al glucosio";
      }

      // 6 d)
      if (glicemia_2h_flag && glicemia_2h > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
      {
        return "DIABETE MELLITO";
      }

      //7
      if (glicemia_fpg_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG))
      {
        // Reached only with no parsable 2h value: an FPG in the MED..MAX band alone gives the IFG
        // title.
        return "Alterata glicemia a digiuno IFG";
      }

      //8
      if (glicemia_fpg_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MIN_VALUE_GLICEMIA_FPG) && glicemia_fpg < System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG))
      {
        // The band MIN..MED is half-open, so an FPG equal to MED_VALUE_GLICEMIA_FPG fell into rule
        // 7 instead.
        return "A rischio DIABETE MELLITO";
      }

      // 2)
      if (random_flag || fpg_general_flag)
      {
        if (glicemia_random_flag && glicemia_random <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_RANDOM))
        {
          // Reached only when neither glucose path matched; with either values[0] or values[1]
          // true, the random glucose test in this and the next two branches all give the same
          // title.
          return "Sospetto DIABETE MELLITO";
        }
      }

      // 3)
      if (random_flag || fpg_general_flag)
      {
        if (glicemia_random_flag && glicemia_random > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_RANDOM))
        {
          return "Sospetto DIABETE MELLITO";
        }
      }

      // 4)
      if (random_flag || fpg_general_flag)
      {
        // Applies even when values[2] did not parse.
        return "Sospetto DIABETE MELLITO";
      }

      // No rule matched and neither flag is true, so the binding receives null.
      return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      // The binding is one-way; converting back is not supported.
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Returns the follow-up action for the branch whose title textBlockDiagnosiTitoloConverter
  /// picks, reading the same eight values in the same order.
  /// </summary>
  public class textBlockDiagnosiConverter : System.Windows.Data.IMultiValueConverter
  {
    /// <summary>
    /// The parsing and rule order repeat the title converter exactly, so a threshold or order
    /// change made in one must be made in the other to keep title and action paired.
    /// </summary>
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      bool random_flag = false;
      bool fpg_general_flag = false;
      double glicemia_random;
      double glicemia_fpg;
      double glicemia_2h;
      string ridotta_mobilita = values[5].ToString();

      bool.TryParse(values[0].ToString(), out random_flag);
      bool.TryParse(values[1].ToString(), out fpg_general_flag);
      bool glicemia_random_flag = double.TryParse(values[2].ToString(), out glicemia_random);
      bool glicemia_fpg_flag = double.TryParse(values[3].ToString(), out glicemia_fpg);
      bool glicemia_2h_flag = double.TryParse(values[4].ToString(), out glicemia_2h);
      double dose_metformina;
      bool dose_metformina_flag = double.TryParse(values[6].ToString(), out dose_metformina);
      bool diabete_noto;
      bool.TryParse(values[7].ToString(), out diabete_noto);

      if(diabete_noto) {
        // Known diabetes has no follow-up text here, matching the fixed title returned for it.
        return "";
      }
    
      // 1)
      if ((glicemia_fpg_flag && glicemia_fpg > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG)) ||
        (ridotta_mobilita != string.Empty) ||
          (dose_metformina_flag && dose_metformina > 0)) {
        // Same triggers as the title's rule 1: FPG above MAX, any non-empty values[5] text, or a
        // positive dose.
        return "";
      }

      // 2)
      if (glicemia_fpg_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG))
      {
        if (glicemia_2h_flag && glicemia_2h < System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO))
        {
          // FPG in MED..MAX with a 2h value below MED_1 pairs with the empty title.
          return "- Controllo Annuale FPG";
        }
      }
      // 3)
      if (glicemia_fpg_flag)
      {
        if (glicemia_2h_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG) &&
          glicemia_2h >= System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO))
        {
          // Branches whose title already states the diagnosis return an empty action.
          return "";
        }
      }
      // 4)
      if (glicemia_fpg_flag)
      {
        if (glicemia_2h_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG) &&
          glicemia_2h > System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
        {
          // Pairs with the title "Ridotta tolleranza al glucosio".
          return "- Ripetizione Annuale FPG";
        }
      }

      // 5)
      if (glicemia_fpg_flag)
      {
        if (glicemia_2h_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG) &&
          glicemia_2h > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
        {
          return "";
        }
      }

      //6 a)
      if (glicemia_2h_flag && glicemia_2h < System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO))
      {
          // From here on the 2h value alone decides, as in rules 6a to 6d of the title converter.
          return "- Controllo Annuale FPG";
      }

      //6 b)
      if (glicemia_2h_flag && glicemia_2h >= System.Convert.ToDouble(Config.MED_VALUE_1_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO))
      {
          return "";
      }

      //6 c)
      if (glicemia_2h_flag && glicemia_2h > System.Convert.ToDouble(Config.MED_VALUE_2_GLICEMIA_POST_CARICO) && glicemia_2h <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
      {
          return "- Ripetizione Annuale FPG";
      }

      // 6 d)
      if (glicemia_2h_flag && glicemia_2h > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_POST_CARICO))
      {
          return "";
      }

      //7
      if (glicemia_fpg_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG) && glicemia_fpg <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_FPG))
      {
          // FPG in MED..MAX with no usable 2h value, so the action asks for the load test.
          return "- Eseguire OGTT";
      }

      //8
      if (glicemia_fpg_flag && glicemia_fpg >= System.Convert.ToDouble(Config.MIN_VALUE_GLICEMIA_FPG) && glicemia_fpg < System.Convert.ToDouble(Config.MED_VALUE_GLICEMIA_FPG))
      {
          // FPG in the MIN..MED band with no usable 2h value.
          return "- Controllo Annuale FPG";
      }

      // 2)
      if (random_flag || fpg_general_flag)
      {
        if (glicemia_random_flag && glicemia_random <= System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_RANDOM))
        {
          // Unlike the title converter, these three flag-guarded branches give different actions,
          // split on whether the random glucose is at most or above MAX_VALUE_GLICEMIA_RANDOM, or
          // missing.
          return "- Controllare a breve FPG";
        }
      }

      // 3)
      if (random_flag || fpg_general_flag)
      {
        if (glicemia_random_flag && glicemia_random > System.Convert.ToDouble(Config.MAX_VALUE_GLICEMIA_RANDOM))
        {
          return "- Conferma diagnosi se FPG > 125";
        }
      }

      // 4)
      if (random_flag || fpg_general_flag)
      {
        // Either flag is true but values[2] did not parse.
        return "- Effettuare Glicemia Random";
      }
      

      // Nothing matched, so the bound text receives null.
      return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Chooses a therapy text from the diagnosis string in values[0], the HbA1c in values[1] and the
  /// BMI in values[2]; null is returned unless the diagnosis is non-empty and both numbers parse
  /// and are positive.
  /// </summary>
  public class textBlockTerapiaConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      string diagnosi = values[0].ToString();
      double corretto_hba1C, bmi;

      bool corretto_hba1C_flag = double.TryParse(values[1].ToString(), out corretto_hba1C);
      bool bmi_flag = double.TryParse(values[2].ToString(), out bmi);

      // Any non-empty diagnosis text enables the therapy block; its wording is not checked.
      if (diagnosi != string.Empty)
      {
        if (corretto_hba1C_flag && corretto_hba1C > 0)
        {
          if(bmi_flag && bmi > 0) {
            // BMI splits at 25, with 25 itself in the lower group, and HbA1c falls into three
            // bands around MAX_VALUE_EMOGLOBINA_GLICATA and MAX_VALUE_2_EMOGLOBINA_GLICATA, giving
            // six texts.
            if (bmi > 25 && corretto_hba1C < System.Convert.ToDouble(Config.MAX_VALUE_EMOGLOBINA_GLICATA))
            {
              return
                "- Dieta ipocalorica\n\n" +
                "- Attività fisica adeguata ad età biologica\n\n" +
                "- Ridurre o sospendere terapia";
            }

            // The middle band is inclusive at both ends, so an HbA1c exactly at either threshold
            // lands here.
            if (bmi > 25 && corretto_hba1C >= System.Convert.ToDouble(Config.MAX_VALUE_EMOGLOBINA_GLICATA) && corretto_hba1C <= System.Convert.ToDouble(Config.MAX_VALUE_2_EMOGLOBINA_GLICATA))
            {
              return
                "- Dieta ipocalorica\n" +
                "- Attività fisica adeguata ad età biologica\n\n" +
                "La sequenza degli interventi terapeutici è la seguente:\n" +
                "Metformina <= 2500 mg/die\n" +
                "Aggiungere in sequenza:\n" +
                "- Sulfaniluree\n" +
                "- Glitazoni (H-T)\n" +
                "- Insulina interm. serale\n\n" +
                "oppure sostituire con\n" +
                "- Terapia insulinica intensiva\n\n" +
                "Per ciascun approccio è possibile l'aggiunta di Acarbose\n\n" +
                "Se obiettivi raggiunti\n" +
                "Eventuale riduzione terapia";
            }

            // Reached only above MAX_VALUE_2_EMOGLOBINA_GLICATA.
            if (bmi > 25 && corretto_hba1C > System.Convert.ToDouble(Config.MAX_VALUE_2_EMOGLOBINA_GLICATA))
            {
              return
                "- METFORMINA +/- SULFANILUREA\n" +
                "- Dieta ipocalorica\n" +
                "- Attività fisica adeguata ad età biologica\n\n" +
                "La sequenza degli interventi terapeutici è la seguente:\n" +
                "Metformina +/- Sulfanilurea\n" +
                "sostituire in sequenza:\n" +
                "- Metformina + Glitazoni (H-T)\n" +
                "- Sulfaniluree + Glitazoni (H-T)\n" +
                "- Metformina + Insulina interm. serale\n\n" +
                "oppure sostituire con\n" +
                "- terapia insulinica intensiva\n\n" +
                "Per ciascun approccio è possibile l'aggiunta di Acarbose\n\n" +
                "Se obiettivi raggiunti\n" +
                "Eventuale riduzione terapia";
            }

            // From here on the same three HbA1c bands apply to a BMI of 25 or less.
            if (bmi <= 25 && corretto_hba1C < System.Convert.ToDouble(Config.MAX_VALUE_EMOGLOBINA_GLICATA))
            {
              return "Se obiettivi raggiunti\n\nRidurre o sospendere terapia";
            }

            if (bmi <= 25 && corretto_hba1C >= System.Convert.ToDouble(Config.MAX_VALUE_EMOGLOBINA_GLICATA) && corretto_hba1C <= System.Convert.ToDouble(Config.MAX_VALUE_2_EMOGLOBINA_GLICATA))
            {
              return
                "La sequenza degli interventi terapeutici è la seguente:\n\n" +
                "Sulfanilurea\n\n" +
                "Se obiettivi non raggiunti, aggiungere Insulina lenta prima di coricarsi (0.1-0.2 unità/Kg)";
            }

            if (bmi <= 25 && corretto_hba1C > System.Convert.ToDouble(Config.MAX_VALUE_2_EMOGLOBINA_GLICATA))
            {
              return "Iniziare terapia INSULINICA\n\no continuare con la stessa modificando le unità";
            }

            // Reached only when the bands leave a gap, for example if MAX_VALUE_EMOGLOBINA_GLICATA
            // exceeds MAX_VALUE_2_EMOGLOBINA_GLICATA, or when HbA1c parses as NaN.
            return string.Empty;
          }
        }
      }

      // Empty diagnosis, or a missing or non-positive HbA1c or BMI.
      return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Estimates LDL cholesterol from HDL in values[0], total cholesterol in values[1] and
  /// triglycerides in values[2] as total minus HDL minus triglycerides divided by five.
  /// </summary>
  public class textBlockColesteroloLDLConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Inputs are parsed with the Italian number format, so a comma is the decimal separator,
      // whatever the current UI culture.
      System.Globalization.CultureInfo cultInfoIT = new System.Globalization.CultureInfo("it-IT");

      double colesterolo_totale = 0;
      double colesterolo_hdl = 0;
      double trigliceridi = 0;
      double colesterolo_ldl = 0;

      // All three values must parse; if any fails the result is null.
      if (
          double.TryParse(values[0].ToString(), System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out colesterolo_hdl) &&
          double.TryParse(values[1].ToString(), System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out colesterolo_totale) &&
          double.TryParse(values[2].ToString(), System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out trigliceridi)
          )
      {
        // Example: total 200, HDL 50, triglycerides 150 gives 200 - 50 - 30 = 120, shown as 120.00
        // with the current culture's separators.
        colesterolo_ldl = Math.Round(colesterolo_totale - colesterolo_hdl - (trigliceridi / 5), 2);

        // A zero or negative estimate returns null, so the bound text shows nothing.
        if (colesterolo_ldl > 0) {
          return colesterolo_ldl.ToString("N2");
        }
        else
          return null;
      }
      else
        return null;
    }

    public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Computes creatinine clearance with the Cockcroft-Gault form (140 minus age) times weight over
  /// 72 times creatinine, reading creatinine, age, weight and sex from values[0] to values[3].
  /// </summary>
  public class textBlockCreatininaClearanceCockroftConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      System.Globalization.CultureInfo cultInfoIT = new System.Globalization.CultureInfo("it-IT");

      double creatinina = 0;
      int eta = 0;
      double peso = 0;
      string sesso = values[3].ToString();

      bool creatinina_flag = double.TryParse(values[0].ToString(), System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out creatinina);
      // Age is parsed as an integer but with float number styles, so only a whole number is
      // accepted.
      bool eta_flag = int.TryParse(values[1].ToString(), System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out eta);
      bool peso_flag = double.TryParse(values[2].ToString(), System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out peso);
      
      if (creatinina_flag) {
        if (eta_flag) {
          if (peso_flag)
          {
            double clearance = 0;
            
            // Only the exact strings "F" and "M" are recognised; any other sex value leaves
            // clearance at 0 and the result reads 0.00.
            if (sesso == "F")
            {
              // Example: age 70, weight 70, creatinine 1.0 gives 70 * 70 * 0.85 / 72 = 57.85 for a
              // woman; the male line gives 68.06. A creatinine of 0 follows floating-point
              // division and yields an infinite value rather than an exception.
              clearance = (140 - eta) * peso * 0.85 / (72 * creatinina);
            }
            else if (sesso == "M")
            {
              clearance = (140 - eta) * peso * 1 / (72 * creatinina);
            }

            // The "N" format uses the current culture and two decimals by default.
            return clearance.ToString("N");
          }
        }
      }
      
      // Any failed parse gives an empty string, which CreatininaClearanceCockroftBrushConverter
      // reads as 0.
      return string.Empty;
    }

    public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Rates cardiovascular risk as "Molto Alto", "Alto" or empty from the diagnosis title, an
  /// atherosclerosis flag, values[2] text, an LDL value and the patient's cholesterol drug
  /// prescriptions read from an XML file.
  /// </summary>
  public class textBlockLivelloRCVConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      bool patologia_aterosclerotica_flag = false;
      double colesterolo_ldl;
      bool colesterolo_ldl_flag = false;
      bool eseguire_elettroforesi_lipidica_flag = false;
      
      // Any exception in the query, parsing or the Farmaco constructor is caught below and gives
      // an empty rating.
      try
      {
        XDocument xml_document_load = new XDocument();

        // The file is read on every conversion from the user's Personal folder. A failure to
        // load or query it counts as no prescriptions, so the other risk signs still apply.
        try
        {
          xml_document_load = XDocument.Load(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio" + "\\QuickDiabete 2" + "\\" + "SchedaDiabeteInput.xml");
        }
        catch
        {
          xml_document_load = new XDocument();
        }

        // Keeps Farmaco elements whose codice_atc_significativo text contains "C10", newest
        // prescription first, so First() is the latest; the query is deferred and runs again for
        // each Count() and First() call.
        IOrderedEnumerable<Farmaco> farmaci_paziente_anti_chol =
          from farmaco in xml_document_load.Elements("SchedaDiabete").Elements("Farmaci").Elements("Farmaco")
          where farmaco.Element("codice_atc_significativo") != null && farmaco.Element("codice_atc_significativo").ToString().Contains("C10")
          select new Farmaco(farmaco) into farmaco
          orderby farmaco.DataPrescrizioneDateTime descending
          select farmaco;
        string diagnosi_diabete_mellito = values[0].ToString();

        // diagnosi_diabete_mellito_flag records whether values[1] parsed as a boolean, while
        // patologia_aterosclerotica_flag holds its value; "Molto Alto" needs both true.
        bool diagnosi_diabete_mellito_flag = Boolean.TryParse(values[1].ToString(), out patologia_aterosclerotica_flag);
        string ridotta_mobilita = values[2].ToString(); ;
        bool colestrolo_ldl_exists = double.TryParse(values[3].ToString(), out colesterolo_ldl);

        Boolean.TryParse(values[4].ToString(), out eseguire_elettroforesi_lipidica_flag);
        
        // "Molto Alto" requires the atherosclerosis flag plus one of: the title exactly "DIABETE
        // MELLITO", any non-empty values[2] text, or a positive LDL.
        if ((diagnosi_diabete_mellito == "DIABETE MELLITO" || ridotta_mobilita != string.Empty || (colestrolo_ldl_exists && colesterolo_ldl > 0)) && (diagnosi_diabete_mellito_flag && patologia_aterosclerotica_flag)
          )
        {
          return "Molto Alto";
        }

        // "Alto" applies to the same three conditions without the atherosclerosis flag, or when
        // the most recent cholesterol drug has a concession type containing "A".
        if ((farmaci_paziente_anti_chol.Count() > 0 && farmaci_paziente_anti_chol.First().TipoConcessione.Contains("A")) ||
          (diagnosi_diabete_mellito == "DIABETE MELLITO" || ridotta_mobilita != string.Empty || (colestrolo_ldl_exists && colesterolo_ldl > 0))
        )
        {
          return "Alto";
        }

        // These titles, a "C" concession and the fall-through all return the same empty rating.
        if (diagnosi_diabete_mellito == "Sospetto DIABETE MELLITO" || 
            diagnosi_diabete_mellito == "Alterata glicemia a digiuno IFG" ||
            diagnosi_diabete_mellito == "Ridotta tolleranza al glucosio"
        )
        {
          return string.Empty;
        }

        if (farmaci_paziente_anti_chol.Count() > 0 && farmaci_paziente_anti_chol.First().TipoConcessione.Contains("C"))
        {
          return string.Empty;
        }

        return string.Empty;
      }
      catch
      {
        return string.Empty;
      }

    }

    public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Maps the risk rating to an LDL target: 70 for "Molto Alto", 100 for "Alto" and empty
  /// otherwise; TargetCLDLBrushConverter tests for these two strings.
  /// </summary>
  public class textBlockTargetCLDLConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      string livelloRCV = values[0].ToString();

      if (livelloRCV == "Molto Alto")
      {
        return 70.ToString();
      }

      if (livelloRCV == "Alto")
      {
        return 100.ToString();
      }

      return string.Empty;
    }

    public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Reports how far LDL has fallen from the value in values[0] to the value in values[1], as a
  /// fraction of the first.
  /// </summary>
  public class textBlockRidCLDLRaggTargetConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      double colesterolo_ldl_preTrattamento = 0;
      double colesterolo_ldl_Trattamento = 0;

      var colesterolo_ldl_preTrattamento_flag = double.TryParse(values[0].ToString(), out colesterolo_ldl_preTrattamento);
      var colesterolo_ldl_Trattamento_flag = double.TryParse(values[1].ToString(), out colesterolo_ldl_Trattamento);

      if (colesterolo_ldl_preTrattamento_flag)
      {
        if (colesterolo_ldl_Trattamento_flag)
        {
            // Example: 160 before and 100 now gives (160 - 100) / 160 = 0.375, shown with "P1" as
            // 37.5 % in the current culture's style.
            double result = (colesterolo_ldl_preTrattamento - colesterolo_ldl_Trattamento) / colesterolo_ldl_preTrattamento;

            // A rise in LDL gives a negative fraction, which is shown as 0 instead.
            if (result < 0) {
              return (0).ToString("P1");
            }

            return result.ToString("P1");
        }
      }
      

      // Either value failing to parse gives an empty string.
      return string.Empty;
    }

    public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Chooses a brush for a clearance value: below 30 the second highlight, 30 up to but not
  /// including 60 the first, and 60 or more the default; each brush is set through its property.
  /// </summary>
  public class CreatininaClearanceCockroftBrushConverter : System.Windows.Data.IValueConverter {

    private System.Windows.Media.Brush firstHighlightBrush;
    private System.Windows.Media.Brush secondHighlightBrush;
    private System.Windows.Media.Brush defaultBrush;

    public System.Windows.Media.Brush FirstHighlightBrush {
      get { return firstHighlightBrush;}
      set { firstHighlightBrush = value;}
    }

    public System.Windows.Media.Brush SecondHighlightBrush {
      get { return secondHighlightBrush;}
      set { secondHighlightBrush = value;}
    }

    public System.Windows.Media.Brush DefaultBrush {
      get { return defaultBrush; }
      set { defaultBrush = value; }
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      double d;

      // A failed parse, such as the empty string the clearance converter returns, leaves d at 0
      // and so selects the second highlight.
      double.TryParse(value.ToString(), out d);

      if (d < 30) {
        return secondHighlightBrush;
      } else if (d >= 30 && d < 60) {
        return firstHighlightBrush;
      }
      else
        return DefaultBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Chooses a brush for an LDL value using the MED and MAX LDL thresholds from Config.
  /// </summary>
  public class ColesteroloLDLBrushConverter : System.Windows.Data.IValueConverter
  {

    private System.Windows.Media.Brush firstHighlightBrush;
    private System.Windows.Media.Brush secondHighlightBrush;
    private System.Windows.Media.Brush defaultBrush;

    public System.Windows.Media.Brush FirstHighlightBrush
    {
      get { return firstHighlightBrush; }
      set { firstHighlightBrush = value; }
    }

    public System.Windows.Media.Brush SecondHighlightBrush
    {
      get { return secondHighlightBrush; }
      set { secondHighlightBrush = value; }
    }

    public System.Windows.Media.Brush DefaultBrush
    {
      get { return defaultBrush; }
      set { defaultBrush = value; }
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      double d;

      // value must be non-null because ToString is called on it; a failed parse leaves d at 0,
      // which falls to the default brush unless the MED threshold is 0 or less.
      double.TryParse(value.ToString(), out d);

      // From MED up to but not including MAX gets the first highlight; MAX and above gets the
      // second.
      if (d >= System.Convert.ToDouble(Config.MED_VALUE_COLESTEROLO_LDL) && d < System.Convert.ToDouble(Config.MAX_VALUE_COLESTEROLO_LDL))
      {
        return FirstHighlightBrush;
      }
      else if(d >= System.Convert.ToDouble(Config.MAX_VALUE_COLESTEROLO_LDL))
      {
        return SecondHighlightBrush;
      }
      else
        return DefaultBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Highlights the target text when it is exactly "70" or "100", the two targets
  /// textBlockTargetCLDLConverter can return.
  /// </summary>
  public class TargetCLDLBrushConverter : System.Windows.Data.IValueConverter
  {

    private System.Windows.Media.Brush firstHighlightBrush;
    private System.Windows.Media.Brush defaultBrush;

    public System.Windows.Media.Brush FirstHighlightBrush
    {
      get { return firstHighlightBrush; }
      set { firstHighlightBrush = value; }
    }

    public System.Windows.Media.Brush DefaultBrush
    {
      get { return defaultBrush; }
      set { defaultBrush = value; }
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      string s = value.ToString();

      if (s == "100" || s == "70")
      {
        return firstHighlightBrush;
      }
      else
        return DefaultBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Highlights the risk text when it is exactly "Molto Alto" or "Alto"; the empty rating and
  /// anything else get the default brush.
  /// </summary>
  public class LivelloRCVPreTrattamentoBrushConverter : System.Windows.Data.IValueConverter
  {

    private System.Windows.Media.Brush firstHighlightBrush;
    private System.Windows.Media.Brush defaultBrush;

    public System.Windows.Media.Brush FirstHighlightBrush
    {
      get { return firstHighlightBrush; }
      set { firstHighlightBrush = value; }
    }

    public System.Windows.Media.Brush DefaultBrush
    {
      get { return defaultBrush; }
      set { defaultBrush = value; }
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      string s = value.ToString();

      if (s == "Molto Alto" || s == "Alto")
      {
        return FirstHighlightBrush;
      }
      else
        return DefaultBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Passes values through unchanged toward the control and, in the other direction, writes a date
  /// as yyyy-MM-dd text when the source property is a string.
  /// </summary>
  public class datePickerConverter : System.Windows.Data.IValueConverter {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      DateTime date;

      // If parsing fails, date stays DateTime.MinValue, so a string target receives 0001-01-01.
      DateTime.TryParse(value.ToString(), out date);
      
      // targetType.Name is "String" for System.String; any other target type receives the original
      // value unparsed.
      switch (targetType.Name) {
        case "String":
              return date.ToString("yyyy-MM-dd", culture);
        default:
          return value;
      }
    }
  }

  /// <summary>
  /// Computes body mass index from weight in values[0] and height in values[1], with height divided
  /// by 100 before squaring.
  /// </summary>
  public class textBlockBMIConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      System.Globalization.CultureInfo cultInfoIT = new System.Globalization.CultureInfo("it-IT");

      string peso = values[0].ToString();
      string altezza = values[1].ToString();

      double peso_d = 0;
      double altezza_d = 0;
      double bmi = 0;

      // Both are parsed with the Italian number format; a failed parse leaves the number at 0.
      double.TryParse(peso, System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out peso_d);
      double.TryParse(altezza, System.Globalization.NumberStyles.Float, cultInfoIT.NumberFormat, out altezza_d);

      if (altezza_d != 0)
      {
        // Example: weight 70 and height 175 give 70 / (1.75 * 1.75) = 22.857, rounded to 22.86.
        bmi = Math.Round(peso_d / ((altezza_d / 100) * (altezza_d / 100)), 2);

        // Formatted with the current culture, which is also the culture BMIBrushConverter uses to
        // read it back.
        return bmi.ToString();
      }
      else
        return null;
    }


    public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }

  /// <summary>
  /// Chooses a brush for a BMI: 27 up to but not including 30 gets the first highlight, 30 or more
  /// the second, and lower values the default.
  /// </summary>
  public class BMIBrushConverter : System.Windows.Data.IValueConverter {

    private System.Windows.Media.Brush firstHighlightBrush;
    private System.Windows.Media.Brush secondHighlightBrush;
    private System.Windows.Media.Brush defaultBrush;

    public System.Windows.Media.Brush FirstHighlightBrush {
      get { return firstHighlightBrush;}
      set { firstHighlightBrush = value;}
    }

    public System.Windows.Media.Brush SecondHighlightBrush {
      get { return secondHighlightBrush;}
      set { secondHighlightBrush = value;}
    }

    public System.Windows.Media.Brush DefaultBrush {
      get { return defaultBrush; }
      set { defaultBrush = value; }
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // A value that is not a string becomes null, which fails to parse and leaves d at 0, giving
      // the default brush.
      string s = value as string;
      double d;

      double.TryParse(s, out d);

      if (d >= 27 && d < 30) {
        return FirstHighlightBrush;
      } else if (d >= 30) {
        return SecondHighlightBrush;
      }
      else
        return DefaultBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new System.NotSupportedException();
    }
  }
}
