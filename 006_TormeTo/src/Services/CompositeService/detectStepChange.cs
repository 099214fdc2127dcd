/*
 * Flags frames where a per-frame count jumps away from a trailing baseline. ThreholdAlgo picks a
 * blend weight and two thresholds from the skewness of the counts. It seeds a mean and deviation
 * from the first half of the frames, then walks the second half, comparing each count with the
 * previous frame's mean and deviation. It writes +1, -1 or 0 into step, and the size of the
 * frame-to-frame change into stepMagnitude, both addressed by frame index. The baseline window is
 * rebuilt after every frame: from blended values after a flagged frame and from raw counts
 * otherwise.
 */
using System;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService
    {
        public partial class detectStepChange
        {
            public void ThreholdAlgo(ref List<double> humanCount,
                                            ref List<double> step,
                                            ref List<double> stepMagnitude)
            {
                int numberOfFrames = humanCount.Count;
                // Half the frame count, rounded down, used both as the seed length and as the
                // sliding window length, so detection starts at frame sensitivenessLight + 1. With
                // a single frame it is 0, and the rescaling below divides by zero.
                int sensitivenessLight = numberOfFrames / 2;
                double thresholdUpperLimit = 5;
                double thresholdLowerLimit = (double)thresholdUpperLimit / 2;
                double modeOfAveragingFilter = (double)0.0;

                double skew = skewness(humanCount);
                double kurt = kurtosis(humanCount);
                double median = medianDeviationOfMean(humanCount);
               // A NaN skew matches none of the bands, leaving the blend weight at 0 and the
               // limits at 5 and 2.5.
               if (skew<=1 && skew>=-1 )
                {
                    modeOfAveragingFilter = 1.0;
                    thresholdUpperLimit =10;
                    thresholdLowerLimit = 5;
                }
               else if ( (skew<-1 && skew>=-1.5) || (skew>1 && skew<=1.5))
                {
                    modeOfAveragingFilter = (double)0.5;
                    thresholdUpperLimit = 5;
                    thresholdLowerLimit = 10;
                }
                
                else if (skew<-1.5 || skew>1.5)
                {
                    modeOfAveragingFilter = 0.0;
                    thresholdUpperLimit = 3;
                    thresholdLowerLimit = 5;
                }

                List<double> detectStepFilteredHumanCountMean = new List<double>(numberOfFrames);
                List<double> detectStepFilteredHumanCountSTD = new List<double>(numberOfFrames);
                List<double> multipleIndexSpottedStepApplied = new List<double>(numberOfFrames);
                // Holds the first half of the counts followed by the numberOfFrames zeros added
                // below; index i of this buffer stands for frame i in the loop.
                List<double> tempHumanCount = humanCount.GetRange(0,sensitivenessLight);

               
                    for (int i = 0; i < numberOfFrames; i++)
                        detectStepFilteredHumanCountMean.Add(0.0);
               
                    for (int i = 0; i < numberOfFrames; i++)
                        detectStepFilteredHumanCountSTD.Add(0.0);
               
                    for (int i = 0; i < numberOfFrames; i++)
                        tempHumanCount.Add(0);
               

                // Entries are appended here but written by index from 0, so results line up with
                // frames only when step and stepMagnitude arrive empty.
                for (int i = 0; i < numberOfFrames; i++)
                    step.Add(0);

                for (int i = 0; i < numberOfFrames; i++)
                    stepMagnitude.Add(0);

                // The average is taken over the padded list and then rescaled. For example, with
                // 10 frames and a first-half sum S, the average is S/15, and after scaling by 15/5
                // the seed mean is S/5.
                double tempMean = tempHumanCount.Average();
                //to ignore first range of values normalization
                tempMean = tempMean * (numberOfFrames + sensitivenessLight) / sensitivenessLight;
                detectStepFilteredHumanCountMean[sensitivenessLight] = tempMean;

                double tempStandardDeviation = StandardDeviation(tempHumanCount.GetRange(0, sensitivenessLight));
                detectStepFilteredHumanCountSTD[sensitivenessLight] = tempStandardDeviation;

                for (int i = sensitivenessLight + 1; i < numberOfFrames; i++)
                {
                    // A frame is a candidate when it sits more than thresholdUpperLimit deviations
                    // from the previous frame's mean; with a zero deviation any change qualifies.
                    if (Math.Abs(humanCount[i] - detectStepFilteredHumanCountMean[i - 1]) > thresholdUpperLimit * detectStepFilteredHumanCountSTD[i - 1])
                    {
                        if (humanCount[i] > detectStepFilteredHumanCountMean[i - 1])
                        {
                            step[i] = 1;
                            stepMagnitude[i] = Math.Abs(humanCount[i] - humanCount[i - 1]);
                            // Rises are accepted only within a band. With skew 0.3 (limits 10 and
                            // 5), mean 20 and deviation 1, a count of 32 (12 deviations) is
                            // flagged, but 40 (20 deviations) is cleared back to 0. Falls have no
                            // upper cap.
                            if (Math.Abs(humanCount[i] - detectStepFilteredHumanCountMean[i - 1]) > (thresholdLowerLimit + thresholdUpperLimit) * detectStepFilteredHumanCountSTD[i - 1])
                            {
                                step[i] = 0;
                                stepMagnitude[i] = 0;
                            }
                        }
                        else
                        {
                            step[i] = -1;
                            stepMagnitude[i] = Math.Abs(humanCount[i] - humanCount[i - 1]);
                        }

                        Resize(tempHumanCount, numberOfFrames, 0d);
                        // A blend weight of 1 stores the raw count and 0 repeats the previous
                        // buffered value, so a flagged jump can be kept out of the baseline.
                        tempHumanCount[i] = modeOfAveragingFilter *
                                       humanCount[i] + (1 - modeOfAveragingFilter) * tempHumanCount[i - 1];
                        List<double> tempHumanCountList = new List<double>(sensitivenessLight);
                        // The window covers the sensitivenessLight frames before i, so frame i
                        // enters the statistics only from the next frame on.
                        for (int ii = i - sensitivenessLight; ii < i; ii++)
                        {
                            tempHumanCountList.Add(tempHumanCount[ii]);
                        }
                        tempMean = tempHumanCountList.Average();
                        detectStepFilteredHumanCountMean[i] = tempMean;
                        tempStandardDeviation = StandardDeviation(tempHumanCountList);
                        detectStepFilteredHumanCountSTD[i] = tempStandardDeviation;
                    }
                    else
                    {
                        // stepMagnitude keeps the 0 it was given above.
                        step[i] = 0;
                        Resize(tempHumanCount, numberOfFrames, 0d);
                        tempHumanCount[i] = humanCount[i];
                        // Restores raw counts over the whole window, overwriting earlier blended
                        // values so the baseline resynchronises after a quiet frame.
                        for (int ii = i - sensitivenessLight; ii < i; ii++)
                            tempHumanCount[ii] = humanCount[ii];

                        List<double> tempHumanCountList = new List<double>(sensitivenessLight);
                        for (int ii = i - sensitivenessLight; ii < i; ii++)
                            tempHumanCountList.Add(tempHumanCount[ii]);
                        tempMean = tempHumanCountList.Average();
                        detectStepFilteredHumanCountMean[i] = tempMean;

                        tempStandardDeviation = StandardDeviation(tempHumanCountList);
                        detectStepFilteredHumanCountSTD[i] = tempStandardDeviation;
                    }
                }
            }
        }
    }
}
